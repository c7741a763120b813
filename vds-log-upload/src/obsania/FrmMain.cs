/*
 * Runs a background uploader for log records. The constructor resolves the workspace folder from
 * the registry, clears old files and runs VerifyIntegrity to move unreadable record files aside
 * and purge finished records older than 90 days. Load resets a byte in a memory-mapped temp file
 * guarded by a named mutex, then starts two threads. ThreadSync polls that byte and closes the
 * form when it becomes 0xFF. ThreadMaster, about once a second, collects record files and moves
 * each one through split, zip and upload; BaseInfo.status rises by 10 per step and is saved by
 * SaveJson, so a restart resumes at the next step. Both loops stop on the shared ExitFlag.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using obsania.Sftp;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Json;
using System.Configuration;
using System.Linq;
using System.IO.MemoryMappedFiles;
using Microsoft.Win32;
using System.Security.Cryptography;
using EventBus;
namespace obsania
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Opened in FrmMain_Load over a file in the temp folder and kept open until
        /// FrmMain_FormClosed disposes it, so the backing file stays in use for the whole session.
        /// </summary>
        private MemoryMappedFile mmf;
        /// <summary>
        /// Used as the file name under Path.GetTempPath(); ThreadSync reopens the same path on
        /// every poll rather than sharing this instance's mmf field.
        /// </summary>
        private const string MMF_NAME = "ObsaNia_MemoryMappedFile";
        /// <summary>
        /// Named mutex guarding access to the map's first bytes; Load creates it and ThreadSync
        /// opens it by name each time it reads.
        /// </summary>
        private const string MUTEX_NAME = "ObsaNia_mapmutex";
        private Thread threadSync;
        private Thread threadMaster;
        /// <summary>
        /// Forwards to GlobalVar._ExitFlag so every class that reads GlobalVar sees the same stop
        /// signal. Both worker loops test it on each pass. FormClosing and ThreadSync set it, and
        /// nothing in this form clears it.
        /// </summary>
        public static bool ExitFlag
        {
            get { return GlobalVar._ExitFlag; }
            set { GlobalVar._ExitFlag = value; }
        }
 
        /// <summary>
        /// Serializes SaveJson writes to a record file. ThreadMaster enters and leaves it at once
        /// before reading a record, which makes it wait for any save in progress.
        /// </summary>
        private object lockObj = new object();
        /// <summary>
        /// Read once at type load; null when the key is absent. Load and Resize compare it to
        /// "true" ignoring case, and any other value, including null, means no tray icon.
        /// </summary>
        private static string showNotifyIcon = System.Configuration.ConfigurationManager.AppSettings["showNotifyIcon"];
        private static string renciSftp = System.Configuration.ConfigurationManager.AppSettings["renciSftp"];
        /// <summary>
        /// A missing setting is replaced by "" so ToLower cannot throw. Only "true", in any letter
        /// case, makes UploadFile pick RenciUploadFile over WinScpUpload for sftp: URLs.
        /// </summary>
        public static bool IsRenciSftp
        {
            get
            {
                if (renciSftp == null) { renciSftp = ""; }
                if (renciSftp.ToLower() == "true") { return true; }
                return false;
            }
        }
        public FrmMain()
        {
	        // Points the process's current directory at the executable folder, so any relative
	        // path opened later resolves there, whatever folder the program was started from.
	        System.Environment.CurrentDirectory=System.Windows.Forms.Application.StartupPath;
            InitializeComponent();
            try
            {
                // The icon is read from ObsaNia.ico beside the executable. If that file is
                // missing, the exception jumps to the catch below and the workspace path, the
                // cleanup calls and VerifyIntegrity are all skipped.
                this.notifyIcon.Icon = new Icon(System.Windows.Forms.Application.StartupPath+@"\ObsaNia.ico");
                // The tray icon stays hidden until FrmMain_Resize shows it on minimize.
                // DoubleClick is also wired in InitializeComponent, so a double click runs the
                // handler twice; the second run finds the window no longer minimized and does
                // nothing.
                notifyIcon.Visible = false;
                notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);

                // Registry.GetValue returns null when the key itself is missing, and the ""
                // default when the key exists but has no WorkSpacePath value. The two checks below
                // treat these cases differently.
                GlobalVar.workSpacePath = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\GALBERA\VDS", "WorkSpacePath", "");
                if (GlobalVar.workSpacePath == null)
                {
                    // Key missing: a fixed folder on drive C is used.
                    GlobalVar.workSpacePath = "C:\\ACTI_DIAG_WORKSHOPVDS2\\Data\\VDSTrace\\overall\\VDS_ScanReport";
                }
                if (GlobalVar.workSpacePath.Length == 0)
                {
                    // Key present but value missing or empty: the executable folder is used.
                    GlobalVar.workSpacePath = System.Windows.Forms.Application.StartupPath;
                }
                // GlobalVar paths are built by string concatenation, so the path is normalized to
                // backslashes with exactly one trailing separator. For example, "D:/logs" becomes
                // "D:\logs\".
                GlobalVar.workSpacePath = GlobalVar.workSpacePath.Replace("/", "\\");
                if (!GlobalVar.workSpacePath.EndsWith("\\")) {
                    GlobalVar.workSpacePath += "\\";
                }

                // Cleanup runs here, before Load starts any thread, so VerifyIntegrity never
                // competes with ThreadMaster for the same files.
                obsania.Sftp.HttpsUploadFile.DelOldFile();
                LogFile.DelOldLog();
                VerifyIntegrity();
                this.lblMsg.Text = GlobalVar.workSpacePath;
            }
            catch (Exception ex)
            {
                LogFile.logException(ex);
            }
        }
        /// <summary>
        /// Runs three passes, each logging and skipping its own failures. First, record files in
        /// TobeIng; second, record files in each user folder's failure subfolder under TobeDir;
        /// both move invalid records to a ".ileagalFile" folder. Third, in each FinishDir
        /// subfolder, it deletes records older than removeDay together with the log, split and zip
        /// files they name.
        /// </summary>
        void VerifyIntegrity()
        {
            // Age limit in days; used only by the FinishDir pass, against each record's creation
            // time.
            int removeDay = 90;
            if (Directory.Exists(GlobalVar.TobeIng))
            {
                DirectoryInfo dir = new DirectoryInfo(GlobalVar.TobeIng);
                // Files are taken oldest first by creation time; a failure on one file is caught
                // per file, so the rest are still checked.
                foreach (FileInfo file in dir.GetFiles("*.xml").OrderBy(f => f.CreationTime).ToList())
                {
                    try
                    {
                        bool needOut = false;
                        // FileMode.Open throws if the file disappeared after listing; the per-file
                        // catch logs it and moves on.
                        using (FileStream fs = new FileStream(file.FullName, FileMode.Open))
                        {
                            // The .xml files hold JSON, read with DataContractJsonSerializer as a
                            // SyrinexLogJson.
                            DataContractJsonSerializer dcjs = new DataContractJsonSerializer(typeof(SyrinexLogJson));
                            SyrinexLogJson syrinexLogJson;
                            try
                            {
                                // If the content is not a SyrinexLogJson, "as" gives null and the
                                // BaseInfo access throws. The catch below then moves the file
                                // aside like any other parse failure.
                                syrinexLogJson = dcjs.ReadObject(fs) as SyrinexLogJson;
                                string jsonFileOriginal = syrinexLogJson.BaseInfo.JsonFileOriginal;
                                // A record is invalid when the original JSON file it points to no
                                // longer exists or it has no LogfileShortName. It goes into
                                // ".ileagalFile" under the parent of its folder: a record at
                                // A\B\x.xml ends up at A\.ileagalFile\x.xml.
                                if (!File.Exists(jsonFileOriginal) || syrinexLogJson.BaseInfo.LogfileShortName == null)
                                {
                                    // The stream is closed before the move because the file cannot
                                    // be moved while this handle is open. Disposing it again when
                                    // the using block ends does no harm.
                                    fs.Flush();
                                    fs.Close();
                                    fs.Dispose();
                                    if (!Directory.Exists(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile")))
                                    {
                                        Directory.CreateDirectory(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile"));
                                    }
                                    // Any earlier copy with the same name is deleted first,
                                    // because FileInfo.MoveTo throws when the destination exists.
                                    if (File.Exists(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile", file.Name))) { File.Delete(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile", file.Name)); }
                                    file.MoveTo(Path.Combine(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile", file.Name)));
                                    LogFile.logError("JsonFileOriginal:" + jsonFileOriginal + " doesnot exist or LogfileShortName is null");
                                    // Skips to the next file; the using block still disposes the
                                    // stream on the way out.
                                    continue;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any read or parse error also moves the file aside, then rethrows
                                // so the per-file catch logs the error.
                                fs.Flush();
                                fs.Close();
                                fs.Dispose();
                                if (!Directory.Exists(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile")))
                                {
                                    Directory.CreateDirectory(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile"));
                                }
                                if (File.Exists(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile", file.Name))) { File.Delete(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile", file.Name)); }
                                file.MoveTo(Path.Combine(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile", file.Name)));
                                throw ex;
                            }
                            // Reached only for a valid record; it is marked for deletion if its
                            // original vanished between the two checks.
                            if (!File.Exists(syrinexLogJson.BaseInfo.JsonFileOriginal))
                            {
                                needOut = true;
                            }
                        }
                        // The delete runs after the using block so the file is no longer held
                        // open.
                        if (needOut)
                        {
                            file.Delete();
                        }
                    }
                    catch (Exception ex)
                    {
                        LogFile.logException(ex);
                    }
                }
            }
            // Second pass. The path is userDir.FullName + GlobalVar.failureDir by plain
            // concatenation, so failureDir must carry its own leading separator. Users without
            // that subfolder are skipped.
            if (Directory.Exists(GlobalVar.TobeDir))
            {
                DirectoryInfo dir = new DirectoryInfo(GlobalVar.TobeDir);
                foreach (DirectoryInfo userDir in dir.GetDirectories().OrderBy(p => p.Name))
                {
                    // The try wraps a whole user folder, so an exception on one record, including
                    // the rethrow after moving it aside, stops the remaining records of that user
                    // until the next start. Other users are still processed.
                    try
                    {
                        if (!Directory.Exists(userDir.FullName + GlobalVar.failureDir))
                        {
                            continue;
                        }
                        DirectoryInfo failureDir = new DirectoryInfo(userDir.FullName + GlobalVar.failureDir);
                        foreach (FileInfo file in failureDir.GetFiles("*.xml").OrderBy(f => f.CreationTime).ToList())
                        {
                            bool needOut = false;
                            using (FileStream fs = new FileStream(file.FullName, FileMode.Open))
                            {
                                DataContractJsonSerializer dcjs = new DataContractJsonSerializer(typeof(SyrinexLogJson));
                                SyrinexLogJson syrinexLogJson;
                                try
                                {
                                    syrinexLogJson = dcjs.ReadObject(fs) as SyrinexLogJson;
                                    string jsonFileOriginal = syrinexLogJson.BaseInfo.JsonFileOriginal;
                                    if (!File.Exists(jsonFileOriginal) || syrinexLogJson.BaseInfo.LogfileShortName == null)
                                    {
                                        fs.Flush();
                                        fs.Close();
                                        fs.Dispose();
                                        // Here the parent is that of the failure subfolder, so
                                        // moved records collect in one ".ileagalFile" beside it
                                        // for that user.
                                        if (!Directory.Exists(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile")))
                                        {
                                            Directory.CreateDirectory(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile"));
                                        }
                                        if (File.Exists(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile", file.Name))) { File.Delete(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile", file.Name)); }
                                        file.MoveTo(Path.Combine(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile", file.Name)));
                                        LogFile.logError("JsonFileOriginal:" + jsonFileOriginal + " doesnot exist or LogfileShortName is null");
                                        continue;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    fs.Flush();
                                    fs.Close();
                                    fs.Dispose();
                                    if (!Directory.Exists(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile")))
                                    {
                                        Directory.CreateDirectory(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile"));
                                    }
                                    if (File.Exists(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile", file.Name))) { File.Delete(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile", file.Name)); }
                                    file.MoveTo(Path.Combine(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile", file.Name)));
                                    throw ex;
                                }
                                if (!File.Exists(syrinexLogJson.BaseInfo.JsonFileOriginal))
                                {
                                    needOut = true;
                                }
                            }
                            if (needOut)
                            {
                                file.Delete();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogFile.logException(ex);
                    }
                }
            }
            // Third pass. Each FinishDir subfolder keeps its records in an "xml" subfolder;
            // records there are purged only once they are older than removeDay.
            if (Directory.Exists(GlobalVar.FinishDir))
            {
                DirectoryInfo dir = new DirectoryInfo(GlobalVar.FinishDir);
                foreach (DirectoryInfo finishDir in dir.GetDirectories().OrderBy(p => p.Name))
                {
                    string pathFinishXmlDir = finishDir.FullName + "\\xml\\";
                    if (!Directory.Exists(pathFinishXmlDir))
                    {
                        continue;
                    }
                    DirectoryInfo dirfinishXmlDir = new DirectoryInfo(pathFinishXmlDir);
                    foreach (FileInfo fileSyrinexLogXml in dirfinishXmlDir.GetFiles("*.xml"))
                    {
                        try
                        {
                            // Uses creation time. For example, a record created 91 days ago gives
                            // TotalDays about 91, which is over 90, so it is purged; one exactly
                            // 90.0 days old is kept.
                            if ((DateTime.Now - fileSyrinexLogXml.CreationTime).TotalDays > removeDay)
                            {
                                using (FileStream fs = new FileStream(fileSyrinexLogXml.FullName, FileMode.Open))
                                {
                                    DataContractJsonSerializer dcjs = new DataContractJsonSerializer(typeof(SyrinexLogJson));
                                    SyrinexLogJson syrinexLogJson;
                                    try
                                    {
                                        syrinexLogJson = dcjs.ReadObject(fs) as SyrinexLogJson;
                                        string jsonFileOriginal = syrinexLogJson.BaseInfo.JsonFileOriginal;
                                        // An old record that is invalid is moved aside rather than
                                        // purged, so the files it names are left alone.
                                        if (!File.Exists(jsonFileOriginal) || syrinexLogJson.BaseInfo.LogfileShortName == null)
                                        {
                                            fs.Flush();
                                            fs.Close();
                                            fs.Dispose();
                                            if (!Directory.Exists(Path.Combine(fileSyrinexLogXml.Directory.Parent.FullName, ".ileagalFile")))
                                            {
                                                Directory.CreateDirectory(Path.Combine(fileSyrinexLogXml.Directory.Parent.FullName, ".ileagalFile"));
                                            }
                                            if (File.Exists(Path.Combine(fileSyrinexLogXml.Directory.Parent.FullName, ".ileagalFile", fileSyrinexLogXml.Name))) { File.Delete(Path.Combine(fileSyrinexLogXml.Directory.Parent.FullName, ".ileagalFile", fileSyrinexLogXml.Name)); }
                                            fileSyrinexLogXml.MoveTo(Path.Combine(Path.Combine(fileSyrinexLogXml.Directory.Parent.FullName, ".ileagalFile", fileSyrinexLogXml.Name)));
                                            LogFile.logError("JsonFileOriginal:" + jsonFileOriginal + " doesnot exist or LogfileShortName is null");
                                            continue;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        fs.Flush();
                                        fs.Close();
                                        fs.Dispose();
                                        if (!Directory.Exists(Path.Combine(fileSyrinexLogXml.Directory.Parent.FullName, ".ileagalFile")))
                                        {
                                            Directory.CreateDirectory(Path.Combine(fileSyrinexLogXml.Directory.Parent.FullName, ".ileagalFile"));
                                        }
                                        if (File.Exists(Path.Combine(fileSyrinexLogXml.Directory.Parent.FullName, ".ileagalFile", fileSyrinexLogXml.Name))) { File.Delete(Path.Combine(fileSyrinexLogXml.Directory.Parent.FullName, ".ileagalFile", fileSyrinexLogXml.Name)); }
                                        fileSyrinexLogXml.MoveTo(Path.Combine(Path.Combine(fileSyrinexLogXml.Directory.Parent.FullName, ".ileagalFile", fileSyrinexLogXml.Name)));
                                        throw ex;
                                    }
                                    // The finished copies of both original logs are deleted, then
                                    // the split and zip folders are removed recursively. If any of
                                    // these throws (for example, Directory.Delete on a folder that
                                    // is already gone), the record delete below is skipped and the
                                    // record is retried at the next start.
                                    File.Delete(GlobalVar.GetFinishLogDir(syrinexLogJson) + syrinexLogJson.BaseInfo.LogFileOriginal);
                                    File.Delete(GlobalVar.GetFinishLogDir(syrinexLogJson) + syrinexLogJson.BaseInfo.DataServiceLogFileOriginal);
                                    Utils.CleanDirectory(GlobalVar.GetFinishSplitDir(syrinexLogJson));
                                    Directory.Delete(GlobalVar.GetFinishSplitDir(syrinexLogJson), true);
                                    Utils.CleanDirectory(GlobalVar.GetFinishZipDir(syrinexLogJson));
                                    Directory.Delete(GlobalVar.GetFinishZipDir(syrinexLogJson), true);
                                }
                                // The record itself is deleted last, after the using block has
                                // closed it.
                                File.Delete(fileSyrinexLogXml.FullName);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogFile.logException(ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Logs the start, picks the window state from showNotifyIcon, prepares the shared map and
        /// mutex, and only then starts both worker threads. Any exception is logged, and in that
        /// case the threads are not started.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                LogFile.log("\r\n程序启动");
                if (showNotifyIcon != null && showNotifyIcon.ToLower().Equals("true"))
                {
                    this.WindowState = FormWindowState.Normal;
                }
                else
                {
                    this.WindowState = FormWindowState.Minimized;
                }

                // The map holds 1000 bytes. OpenOrCreate reuses a file left by an earlier run
                // instead of failing.
                var bufferSize = 1000;
                // Mono shares no named map between processes: the map is backed by a file of that name.
                this.mmf = MemoryMappedFile.CreateFromFile(Path.Combine(Path.GetTempPath(), MMF_NAME), FileMode.OpenOrCreate, null, bufferSize);
                bool ret;
                // The created flag in ret is not checked. If the mutex already exists, this thread
                // does not own it, ReleaseMutex below throws, and the catch logs it before either
                // thread starts.
                var mutex = new Mutex(true, MUTEX_NAME, out ret);
                var stream = mmf.CreateViewStream();
                // Writes an Int32 zero, clearing the first four bytes. Without this, a 0xFF left
                // from an earlier run would make ThreadSync close the new instance at once.
                new BinaryWriter(stream).Write(0);
                // Disposing the view stream flushes the written bytes into the map before the
                // mutex is released.
                stream.Dispose();
                mutex.ReleaseMutex();

                // The threads start only after the byte is cleared, so ThreadSync's first read
                // sees 0. Neither thread is marked as a background thread; FrmMain_FormClosed ends
                // them with Abort and Environment.Exit.
                this.lblSync.Text = "";
                this.threadSync = new Thread(new ThreadStart(this.ThreadSync));
                this.threadSync.Start();

                this.threadMaster = new Thread(new ThreadStart(this.ThreadMaster));
                this.threadMaster.Start();
            }
            catch (Exception ex)
            {
                LogFile.logException(ex);
            }

        }
        /// <summary>
        /// Clears the WinSCP session, then raises ExitFlag and sleeps 200 ms so both loops can see
        /// it between steps. If ThreadSync already raised the flag, there is no wait. Any upload
        /// still running is not waited for.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            LogFile.log("FrmMain FormClosing");
            WinScpUpload.ClearWinSCPSession();
            if (!ExitFlag)
            {
                ExitFlag = true;
                Thread.Sleep(200);
            }
            LogFile.log("FrmMain FormClosing End");
        }

        /// <summary>
        /// Polls the shared byte about every 10 ms. Each pass reopens the temp file with capacity
        /// 0, which means the file's current size, opens the mutex by name and reads byte 0 under
        /// it. A read of 0xFF starts shutdown.
        /// </summary>
        private void ThreadSync()
        {
            LogFile.log("ThreadSync启动");
            Mutex mutex = null;
            while (!ExitFlag)
            {
                byte value = 0;
                using (var mmf = MemoryMappedFile.CreateFromFile(Path.Combine(Path.GetTempPath(), MMF_NAME), FileMode.Open, null, 0))
                {
                    mutex = Mutex.OpenExisting(MUTEX_NAME);
                    mutex.WaitOne();
                    using (var stream = mmf.CreateViewStream())
                    {
                        // Only the first byte is read; Load cleared four.
                        value = new BinaryReader(stream).ReadByte();
                    }
                    mutex.ReleaseMutex();
                }
                if (value == 0xFF)
                {
                    // If shutdown was already under way, the thread just leaves, so Close is not
                    // requested twice.
                    if (ExitFlag)
                        break;
                    // Raising ExitFlag stops ThreadMaster after its current pass. The 100 ms pause
                    // gives it a moment, and BeginInvoke queues Close on the UI thread without
                    // blocking, so this thread can log and end.
                    ExitFlag = true;
                    Thread.Sleep(100);
                    // Mono's Application.Exit raises no FormClosed (whose Environment.Exit ends the busy threads): the form is closed on its thread.
                    this.BeginInvoke(new Action(this.Close));
                    break;
                }
                Thread.Sleep(10);
            }
            // Only the handle from the last OpenExisting is disposed here, and errors from that
            // are ignored.
            if (mutex != null)
            {
                try
                {
                    mutex.Dispose();
                }
                catch { }
            }
            LogFile.log("ThreadSync关闭");
        }
        /// <summary>
        /// Each pass writes the time to lblMaster as a heartbeat, reads the user lists, collects
        /// upload candidates and processes them one by one. A pass takes about 1.1 s plus the work.
        /// An exception outside the per-file handling skips the rest of that pass.
        /// </summary>
        private void ThreadMaster()
        {
            LogFile.log("ThreadMaster启动");
            int tickCount = 0;
            while (!ExitFlag)
            {
                this.SetTextBoxAndLabelText(lblMaster, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                try
                {
                    // Built from two binary-serialized List<string> files, current and old. The
                    // current file's list is taken whole, then names from the old file are added
                    // if missing, so there are no duplicates.
                    List<String> users = new List<String>();
                    if (File.Exists(GlobalVar.SyrinexUploadLogUsersFileName) || File.Exists(GlobalVar.SyrinexUploadLogUsersFileNameOld))
                    {
                        FileStream fStream  = null;
                        try
                        {
                            BinaryFormatter deserializer = new BinaryFormatter();
                            if (File.Exists(GlobalVar.SyrinexUploadLogUsersFileName))
                            {
                                 fStream = new FileStream(GlobalVar.SyrinexUploadLogUsersFileName, FileMode.Open);
                                users = (List<String>)deserializer.Deserialize(fStream);
                                if (fStream != null)
                                {
                                    fStream.Close();
                                    fStream.Dispose();
                                }
                            }
                            // A failure reading only the old file gets its own wait and single
                            // retry, so the names already read from the current file are kept. A
                            // second failure is ignored.
                            try
                            {
                                if (File.Exists(GlobalVar.SyrinexUploadLogUsersFileNameOld))
                                {
                                    fStream = new FileStream(GlobalVar.SyrinexUploadLogUsersFileNameOld, FileMode.Open);
                                    deserializer = new BinaryFormatter();
                                    foreach (string user in (List<String>)deserializer.Deserialize(fStream))
                                    {
                                        if (!users.Contains(user)) { users.Add(user); }
                                    }
                                    if (fStream != null)
                                    {
                                        fStream.Close();
                                        fStream.Dispose();
                                    }
                                }
                            }
                            catch
                            {
                                if (fStream != null)
                                {
                                    fStream.Close();
                                    fStream.Dispose();
                                }
                                // Waits 13 s before a single retry of the old file.
                                Thread.Sleep(13000);
                                try
                                {
                                    if (File.Exists(GlobalVar.SyrinexUploadLogUsersFileNameOld))
                                    {
                                        fStream = new FileStream(GlobalVar.SyrinexUploadLogUsersFileNameOld, FileMode.Open);
                                        deserializer = new BinaryFormatter();
                                        foreach (string user in (List<String>)deserializer.Deserialize(fStream))
                                        {
                                            if (!users.Contains(user)) { users.Add(user); }
                                        }
                                        if (fStream != null)
                                        {
                                            fStream.Close();
                                            fStream.Dispose();
                                        }
                                    }
                                }
                                catch
                                {
                                    if (fStream != null)
                                    {
                                        fStream.Close();
                                        fStream.Dispose();
                                    }
                                }
                            }
                        }
                        catch
                        {
                            if (fStream != null)
                            {
                                fStream.Close();
                                fStream.Dispose();
                            }
                            // A failure reading the current file lands here. After 13 s the
                            // current file is read again, replacing users, then the old file is
                            // read with the same one-retry handling.
                            Thread.Sleep(13000);
                            try
                            {
                                BinaryFormatter deserializer = new BinaryFormatter();
                                if (File.Exists(GlobalVar.SyrinexUploadLogUsersFileName))
                                {
                                    fStream = new FileStream(GlobalVar.SyrinexUploadLogUsersFileName, FileMode.Open);
                                    users = (List<String>)deserializer.Deserialize(fStream);
                                    fStream.Close();
                                    fStream.Dispose();
                                }
                                try
                                {
                                    if (File.Exists(GlobalVar.SyrinexUploadLogUsersFileNameOld))
                                    {
                                        fStream = new FileStream(GlobalVar.SyrinexUploadLogUsersFileNameOld, FileMode.Open);
                                        deserializer = new BinaryFormatter();
                                        foreach (string user in (List<String>)deserializer.Deserialize(fStream))
                                        {
                                            if (!users.Contains(user)) { users.Add(user); }
                                        }
                                        fStream.Close();
                                        fStream.Dispose();
                                    }
                                }
                                catch
                                {
                                    if (fStream != null)
                                    {
                                        fStream.Close();
                                        fStream.Dispose();
                                    }
                                    Thread.Sleep(13000);
                                    try
                                    {
                                        if (File.Exists(GlobalVar.SyrinexUploadLogUsersFileNameOld))
                                        {
                                            fStream = new FileStream(GlobalVar.SyrinexUploadLogUsersFileNameOld, FileMode.Open);
                                            deserializer = new BinaryFormatter();
                                            foreach (string user in (List<String>)deserializer.Deserialize(fStream))
                                            {
                                                if (!users.Contains(user)) { users.Add(user); }
                                            }
                                            if (fStream != null)
                                            {
                                                fStream.Close();
                                                fStream.Dispose();
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        if (fStream != null)
                                        {
                                            fStream.Close();
                                            fStream.Dispose();
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                if (fStream != null)
                                {
                                    fStream.Close();
                                    fStream.Dispose();
                                }
                                // If the current file fails again, the error is rethrown to the
                                // outer catch of the loop. That pass then uploads nothing and
                                // tries again after the usual pause.
                                throw ex;
                            }
                        }
                    }
                    // Candidates are collected in two ways. From TobeIng it takes the original
                    // JSON file each record points to. From each user's xml folder under TobeDir
                    // it takes the files themselves.
                    List<FileInfo> uploadFileNames = new List<FileInfo>();
                    try
                    {
                        // Applies the same validity rules as VerifyIntegrity. An invalid record is
                        // moved aside. A valid record whose original still exists adds that
                        // original; one whose original is gone is deleted.
                        if (Directory.Exists(GlobalVar.TobeIng))
                        {
                            DirectoryInfo dirSyrinexUpload = new DirectoryInfo(GlobalVar.TobeIng);
                            foreach (FileInfo file in dirSyrinexUpload.GetFiles("*.xml").OrderBy(f => f.CreationTime).ToList())
                            {
                                using (FileStream fs = new FileStream(file.FullName, FileMode.Open))
                                {
                                    DataContractJsonSerializer dcjs = new DataContractJsonSerializer(typeof(SyrinexLogJson));
                                    SyrinexLogJson syrinexLogJson;
                                    try
                                    {
                                        syrinexLogJson = dcjs.ReadObject(fs) as SyrinexLogJson;
                                        string jsonFileOriginal = syrinexLogJson.BaseInfo.JsonFileOriginal;
                                        if (!File.Exists(jsonFileOriginal) || syrinexLogJson.BaseInfo.LogfileShortName == null)
                                        {
                                            fs.Flush();
                                            fs.Close();
                                            fs.Dispose();
                                            if (!Directory.Exists(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile")))
                                            {
                                                Directory.CreateDirectory(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile"));
                                            }
                                            if (File.Exists(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile", file.Name))) { File.Delete(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile", file.Name)); }
                                            file.MoveTo(Path.Combine(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile", file.Name)));
                                            LogFile.logError("JsonFileOriginal:" + jsonFileOriginal + " doesnot exist or LogfileShortName is null");
                                            continue;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        fs.Flush();
                                        fs.Close();
                                        fs.Dispose();
                                        if (!Directory.Exists(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile")))
                                        {
                                            Directory.CreateDirectory(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile"));
                                        }
                                        if (File.Exists(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile", file.Name))) { File.Delete(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile", file.Name)); }
                                        file.MoveTo(Path.Combine(Path.Combine(file.Directory.Parent.FullName, ".ileagalFile", file.Name)));
                                        // The rethrow ends the TobeIng scan for this pass; the
                                        // remaining files are read on the next pass, while the
                                        // user folders below are still scanned.
                                        throw ex;
                                    }
                                    string fileFullName = syrinexLogJson.BaseInfo.JsonFileOriginal;
                                    if (File.Exists(fileFullName))
                                    {
                                        uploadFileNames.Add(new FileInfo(fileFullName));
                                    }
                                    else
                                    {
                                        file.Delete();
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogFile.logException(ex);
                    }
                    // If TobeDir does not exist, GetDirectories throws. The outer catch logs it
                    // and this pass uploads nothing, including candidates already found in
                    // TobeIng.
                    DirectoryInfo dir = new DirectoryInfo(GlobalVar.TobeDir);
                    foreach (DirectoryInfo userDir in dir.GetDirectories().OrderBy(p => p.Name))
                    {
                        try
                        {
                            // Each user's records are read from its "xml" subfolder; users without
                            // one are skipped.
                            string pathFailureDir = userDir.FullName + "\\xml\\";
                            if (!Directory.Exists(pathFailureDir))
                            {
                                continue;
                            }
                            DirectoryInfo failureDir = new DirectoryInfo(pathFailureDir);
                            foreach (FileInfo file in failureDir.GetFiles("*.xml").OrderBy(f => f.CreationTime).ToList())
                            {
                                bool exitFlag = false;
                                // Duplicates are detected by file name only. For example, if
                                // TobeIng already added ...\a.xml, a user's own a.xml is not added
                                // again, even from another folder.
                                for (int i = 0; i < uploadFileNames.Count(); i++)
                                {
                                    if (uploadFileNames[i].Name == file.Name)
                                    {
                                        exitFlag = true;
                                        break;
                                    }
                                }
                                if (!exitFlag)
                                {
                                    uploadFileNames.Add(file);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogFile.logException(ex);
                        }
                    }
                    Thread.Sleep(100);
                    foreach (FileInfo uploadFileName in uploadFileNames)
                    {
                        try
                        {
                            // A candidate moved or finished since it was listed is skipped.
                            if (!File.Exists(uploadFileName.FullName))
                            {
                                continue;
                            }
                            // Waits for any SaveJson in progress before the record is read below.
                            lock (lockObj)
                            {
                            }
                            // A log record (SyrinexLogJson) goes through split, zip and upload from the step its
                            // status has reached; any other file (a scan report, or one that can't be read as a record) is
                            // sent to the log service.
                            SyrinexLogJson syrinexLogJson = null;
                            try
                            {
                                using (FileStream fs = new FileStream(uploadFileName.FullName, FileMode.Open))
                                {
                                    syrinexLogJson = new DataContractJsonSerializer(typeof(SyrinexLogJson)).ReadObject(fs) as SyrinexLogJson;
                                }
                            }
                            catch (Exception) { }
                            // Only a parsed record with a non-empty LogfileShortName counts as a
                            // record. A file that fails to parse stays null here and takes the
                            // plain-file path.
                            if (syrinexLogJson != null && !String.IsNullOrEmpty(syrinexLogJson.BaseInfo.LogfileShortName))
                            {
                                // The steps are chosen by status. For example, status 0 runs split
                                // (10), zip (20), SplitZipFile (30), then upload. Status 20 runs
                                // only SplitZipFile and upload, and status 30 or more goes
                                // straight to upload. Each step saves its status, so an
                                // interrupted record resumes where it stopped.
                                if (syrinexLogJson.BaseInfo.status < 10) SplitFile(syrinexLogJson);
                                if (syrinexLogJson.BaseInfo.status < 20) ZipFiles(syrinexLogJson);
                                if (syrinexLogJson.BaseInfo.status < 30) SplitZipFile(syrinexLogJson.BaseInfo.JsonFileOriginal, syrinexLogJson);
                                // UploadFile calls FinishUpload itself once every part is sent, so
                                // the record skips the plain-file finish below.
                                UploadFile(syrinexLogJson);
                                continue;
                            }
                            // UploadFileByOSS throws on any non-zero result, so FinishUpload runs
                            // only after a success. On failure the catch logs and the file stays
                            // for the next pass.
                            UploadFileByOSS(uploadFileName.FullName);
                            this.FinishUpload(uploadFileName.FullName);
                        }
                        catch (Exception ex)
                        {
                            LogFile.logException(ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogFile.logException(ex);
                }
                Thread.Sleep(1000);
                tickCount++;
                if (tickCount >= 2)
                {
                    tickCount = 0;
                }
            }
            LogFile.log("ThreadMaster关闭");
        }

        /// <summary>
        /// Clears the split folder, then splits both original logs from the record's log folder.
        /// The resulting paths are stored in LogFileSplit and DataServiceLogFileSplit, which
        /// ZipFiles reads next. Status then rises by 10 and is saved, so a restart will not split
        /// again.
        /// </summary>
        private void SplitFile(SyrinexLogJson syrinexLogJson)
        {
            string jsonFileOriginal = syrinexLogJson.BaseInfo.JsonFileOriginal;
            ShowMsg("分割原始文件:" + jsonFileOriginal);
            Utils.CleanDirectory(GlobalVar.GetTobeSplitDir(syrinexLogJson));
            syrinexLogJson.BaseInfo.LogFileSplit = FileSplit.SplitFile(GlobalVar.GetTobeLogDir(syrinexLogJson) + syrinexLogJson.BaseInfo.LogFileOriginal, syrinexLogJson);
            syrinexLogJson.BaseInfo.DataServiceLogFileSplit = FileSplit.SplitFile(GlobalVar.GetTobeLogDir(syrinexLogJson) + syrinexLogJson.BaseInfo.DataServiceLogFileOriginal, syrinexLogJson);
            syrinexLogJson.BaseInfo.status += 10;
            SaveJson(syrinexLogJson);
            ShowMsg("");
        }

        /// <summary>
        /// Rewrites the record at its JsonFileOriginal path; FileMode.Create truncates the old
        /// content first. The lock keeps this write from overlapping a save from another thread,
        /// and ThreadMaster waits on the same lock before reading.
        /// </summary>
        private void SaveJson(SyrinexLogJson syrinexLogJson)
        {
            string jsonFileOriginal = syrinexLogJson.BaseInfo.JsonFileOriginal;
            lock (lockObj)
            {
                DataContractJsonSerializer js = new DataContractJsonSerializer(typeof(SyrinexLogJson));

                using (FileStream jsonFile = new FileStream(jsonFileOriginal, FileMode.Create))
                {
                    js.WriteObject(jsonFile, syrinexLogJson);
                    jsonFile.Flush();
                }
            }
        }

        /// <summary>
        /// Compresses each split file into the zip folder, naming each zip after the split file
        /// with dots turned into underscores. The zip names go into LogFile and DataServiceLogFile
        /// in split order. An UploadLogJson summary is then written as
        /// &lt;LogfileShortName&gt;.json in the split folder and zipped the same way into JsonFile.
        /// Status rises by 10 and is saved.
        /// </summary>
        private void ZipFiles(SyrinexLogJson syrinexLogJson)
        {
            string jsonFileOriginal = syrinexLogJson.BaseInfo.JsonFileOriginal;
            ShowMsg("压缩文件:" + jsonFileOriginal);
            string srcDir = GlobalVar.GetTobeSplitDir(syrinexLogJson);
            string desDir = GlobalVar.GetTobeZipDir(syrinexLogJson);
            Utils.CleanDirectory(desDir);
            syrinexLogJson.BaseInfo.LogFile = new string[syrinexLogJson.BaseInfo.LogFileSplit.Length];
            syrinexLogJson.BaseInfo.DataServiceLogFile = new string[syrinexLogJson.BaseInfo.DataServiceLogFileSplit.Length];
            for (int i = 0; i < syrinexLogJson.BaseInfo.LogFileSplit.Length; i++)
            {
                string fileName = syrinexLogJson.BaseInfo.LogFileSplit[i];
                // Uses the file name only. For example, "run.log.001" becomes "run_log_001.zip",
                // so two split files with the same name would share one zip name.
                string desFileName = new System.IO.FileInfo(fileName).Name.Replace(".", "_") + ".zip";
                syrinexLogJson.BaseInfo.LogFile[i] = desFileName;
                ZipUtilsnet.CompressFileZ(fileName, desDir + "\\" + desFileName, true);
            }
            for (int i = 0; i < syrinexLogJson.BaseInfo.DataServiceLogFileSplit.Length; i++)
            {
                string fileName = syrinexLogJson.BaseInfo.DataServiceLogFileSplit[i];
                string desFileName = new System.IO.FileInfo(fileName).Name.Replace(".", "_") + ".zip";
                syrinexLogJson.BaseInfo.DataServiceLogFile[i] = desFileName;
                ZipUtilsnet.CompressFileZ(fileName, desDir + "\\" + desFileName, true);
            }
            UploadLogJson uploadLogJson = new UploadLogJson(syrinexLogJson);
            DataContractJsonSerializer uploadJs = new DataContractJsonSerializer(typeof(UploadLogJson));
            // srcDir is joined without a separator, so GetTobeSplitDir's result must already end
            // with one; desDir gets "\\" added explicitly.
            string jsonFileName = srcDir + syrinexLogJson.BaseInfo.LogfileShortName + ".json";

            using (FileStream jsonFile = new FileStream(jsonFileName, FileMode.Create))
            {
                uploadJs.WriteObject(jsonFile, uploadLogJson);
                jsonFile.Flush();
            }
            {
                string fileName = jsonFileName;
                string desFileName = new System.IO.FileInfo(fileName).Name.Replace(".", "_") + ".zip";
                syrinexLogJson.BaseInfo.JsonFile = desFileName;
                ZipUtilsnet.CompressFileZ(fileName, desDir + "\\" + desFileName, true);
                syrinexLogJson.BaseInfo.status += 10;
                SaveJson(syrinexLogJson);
                ShowMsg("");
            }
        }
        /// <summary>
        /// Does no file work: it only moves status past the 30 threshold and saves, so ThreadMaster
        /// goes straight to UploadFile for this record.
        /// </summary>
        private void SplitZipFile(string jsonFileName, SyrinexLogJson syrinexLogJson)
        {
            ShowMsg("分割压缩文件:" + jsonFileName);
            syrinexLogJson.BaseInfo.status += 10;
            SaveJson(syrinexLogJson);
            ShowMsg("");
        }
        protected void OnCompleteEvent(List<String> files)
        {
        }

        protected void OnFailureEventEvent(int erorCode)
        {
        }

        /// <summary>
        /// Subscribed to every uploader's ProgressEvent in UploadFile and UploadFileByOSS. It logs
        /// the percentage and shows it through ShowMsg, which passes it to the UI thread.
        /// </summary>
        protected void OnProgressEvent(string fileName, int percentage)
        {
            LogFile.WriteLog(fileName + "上传:" + percentage.ToString() + "%");
            ShowMsg("\t" + fileName + ":" + percentage.ToString());
        }

        /// <summary>
        /// Resolves the upload target, either from the record's encrypted UploadUrl or from the
        /// SftpUpload configuration. It checks that an sftp host can be reached, then sends each
        /// zip not yet listed in UploadFiles, saving after each success. The JSON zip goes last,
        /// only once every log zip is recorded. When everything is sent, status rises by 10 and
        /// FinishUpload moves the record's files to the finish folders.
        /// </summary>
        private void UploadFile(SyrinexLogJson syrinexLogJson)
        {
            string jsonFileOriginal = syrinexLogJson.BaseInfo.JsonFileOriginal;
            FileInfo jsonFileInfo = new FileInfo(jsonFileOriginal);
            string Url = "";
            string SftpHostName = "";
            string SftpUserName = "";
            string SftpPassword = "";
            string SyrinexPassWord = "";
            string SyrinexUserName = "";
            string UpLoadPath = "";
            int SftpPort = 0;
            string JsonUrl = "";
            string LogUrl = "";
            bool urlDecoded = false;
            try
            {
                // If reading the configuration fails, it waits 13 s and retries once; a second
                // failure goes to ThreadMaster's per-file catch.
                SftpUpload.ReadSftpConfig();
            }
            catch
            {
                Thread.Sleep(13000);
                SftpUpload.ReadSftpConfig();
            }
            // The record's stored settings are decoded only when it carries an UploadUrl and the
            // configured SyrinexUserName is empty. Otherwise the configuration values below are
            // used, and the record's UploadUrl is overwritten with the configured one.
            if (!String.IsNullOrEmpty(syrinexLogJson.UploadUrl))
            {
                if (SftpUpload.SyrinexUserName == "" || SftpUpload.SyrinexUserName == null)
                {
                    // Base64 text is decrypted with DES, using SftpUpload.desKey as both key and
                    // IV. The plain bytes are then deserialized with BinaryFormatter into a
                    // Dictionary<string, object> of settings.
                    byte[] bytes = Convert.FromBase64String(syrinexLogJson.UploadUrl);
                    DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                    des.Key = SftpUpload.desKey;
                    des.IV = SftpUpload.desKey;
                    MemoryStream memstream = new MemoryStream();
                    CryptoStream cryptostream = new CryptoStream(memstream, des.CreateDecryptor(), CryptoStreamMode.Write);
                    cryptostream.Write(bytes, 0, bytes.Length);
                    cryptostream.FlushFinalBlock();
                    byte[] decryptBytes = memstream.ToArray();

                    MemoryStream streamMemory = new MemoryStream();
                    streamMemory.Write(decryptBytes, 0, decryptBytes.Length);
                    streamMemory.Flush();
                    streamMemory.Seek(0, SeekOrigin.Begin);
                    BinaryFormatter fmt = new BinaryFormatter();

                    var url = (Dictionary<string, object>)fmt.Deserialize(streamMemory);
                    streamMemory.Close();
                    streamMemory.Dispose();
                    // Url, JsonUrl and LogUrl are read without a key check, so a missing one
                    // throws KeyNotFoundException. The other keys are optional and default to ""
                    // or port 0.
                    Url = url["Url"].ToString();
                    if(url.Keys.Contains("SftpHostName"))
                    {
                        SftpHostName = url["SftpHostName"].ToString();
                    }
                    else
                    {
                        SftpHostName = "";
                    }
                    if (url.Keys.Contains("SftpPort"))
                    {
                        SftpPort = Convert.ToInt32(url["SftpPort"]);
                    }
                    else
                    {
                        SftpPort = 0;
                    }
                    if (url.Keys.Contains("SftpUserName"))
                    {
                        SftpUserName = url["SftpUserName"].ToString();
                    }
                    else
                    {
                        SftpUserName = "";
                    }
                    if (url.Keys.Contains("SftpPassword"))
                    {
                        SftpPassword = url["SftpPassword"].ToString();
                    }
                    else
                    {
                        SftpPassword = "";
                    }
                    if (url.Keys.Contains("UpLoadPath"))
                    {
                        UpLoadPath = url["UpLoadPath"].ToString();
                    }
                    else
                    {
                        UpLoadPath = "";
                    }
                    if (url.Keys.Contains("SyrinexUserName"))
                    {
                        SyrinexUserName = url["SyrinexUserName"].ToString();
                    }
                    else
                    {
                        SyrinexUserName = "";
                    }
                    if (url.Keys.Contains("SyrinexPassWord"))
                    {
                        SyrinexPassWord = url["SyrinexPassWord"].ToString();
                    }
                    else
                    {
                        SyrinexPassWord = "";
                    }
                    JsonUrl= url["JsonUrl"].ToString();
                    LogUrl= url["LogUrl"].ToString();
                    urlDecoded = true;
                }

            }
            // Configuration path. If both the SFTP host and SyrinexUserName are empty, it returns
            // without doing anything and the record is tried again next pass. Otherwise the record
            // is stamped with the configured UploadUrl and saved before the values are copied.
            if (!urlDecoded)
            {
                if (String.IsNullOrEmpty(SftpUpload.SftpHostName) && String.IsNullOrEmpty(SftpUpload.SyrinexUserName))
                {
                    return;
                }
                syrinexLogJson.UploadUrl = SftpUpload.UploadUrl;
                SaveJson(syrinexLogJson);
                Url = SftpUpload.Url;
                SftpHostName = SftpUpload.SftpHostName;
                SftpPort = SftpUpload.SftpPort;
                SftpUserName = SftpUpload.SftpUserName;
                SftpPassword = SftpUpload.SftpPassword;
                SyrinexPassWord = SftpUpload.SyrinexPassWord;
                SyrinexUserName = SftpUpload.SyrinexUserName;
                UpLoadPath = SftpUpload.UpLoadPath;
                JsonUrl =SftpUpload.JsonUrl;
                LogUrl = SftpUpload.LogUrl;
            }
            // With a SyrinexUserName, both remote folders are normalized to have a leading and a
            // trailing slash. For example, "logs" becomes "/logs/" and "/json" becomes "/json/".
            if (SyrinexUserName!="" && SyrinexUserName!=null)
            {
                if (!LogUrl.StartsWith("/"))
                {
                    LogUrl = "/" + LogUrl;
                }
                if (!LogUrl.EndsWith("/"))
                {
                    LogUrl = LogUrl + "/";
                }
                if (!JsonUrl.StartsWith("/"))
                {
                    JsonUrl = "/" + JsonUrl;
                }
                if (!JsonUrl.EndsWith("/"))
                {
                    JsonUrl = JsonUrl + "/";
                }
            }
            // For sftp: targets the host is checked first. If it cannot be reached, it returns
            // with nothing sent and status unchanged, and the record is retried next pass.
            if (Url.StartsWith("sftp:")&& !SftpUpload.CanConnectSftp(SftpHostName, SftpPort))
            {
                return;
            }

            // A copy of the record is placed at the TobeIng path if absent, so ThreadMaster's
            // TobeIng scan finds it on later passes. FinishUpload deletes that copy.
            string syrinexTobeIngFileName = GlobalVar.GetTobeIngFile(syrinexLogJson);
            if (!File.Exists(syrinexTobeIngFileName))
                File.Copy(jsonFileOriginal, syrinexTobeIngFileName);
            // fileNames lists the log zips, then the data-service zips, then the JSON zip last.
            // The dictionary maps each name to LogUrl or JsonUrl plus the name. Dictionary.Add
            // throws if two zips share a name.
            List<string> fileNames = new List<string>();
            Dictionary<string,string> dicSourceRemoteFileNames
                = new Dictionary<string, string>();
            foreach (string file in syrinexLogJson.BaseInfo.LogFile)
            {
                fileNames.Add(file);
                string remoteFile = LogUrl + file;
                dicSourceRemoteFileNames.Add(file, remoteFile);
            }
            foreach (string file in syrinexLogJson.BaseInfo.DataServiceLogFile)
            {
                fileNames.Add(file);
                string remoteFile = LogUrl + file;
                dicSourceRemoteFileNames.Add(file,remoteFile);
            }
            {
                {
                    {
                        string file = syrinexLogJson.BaseInfo.JsonFile;
                        {
                            {
                                {
                                    string remoteFile = JsonUrl + file;
                                    fileNames.Add(file);
                                    dicSourceRemoteFileNames.Add(file,remoteFile);
                                    // fileNumber is the 1-based position of the current name. The
                                    // last name, the JSON zip, is skipped while fewer than Count-1
                                    // names are recorded. For example, with 4 log zips and the
                                    // JSON zip (5 names): if all 4 log zips are recorded by then,
                                    // counting this pass, 4 > 4 is false and the JSON zip is sent.
                                    // If one failed, 4 > 3 holds and it waits for a later pass.
                                    int fileNumber = 1;
                                    foreach (string fileName in fileNames)
                                    {
                                        if (fileNumber == fileNames.Count && fileNames.Count() - 1 > syrinexLogJson.BaseInfo.UploadFiles.Count())
                                        {
                                            continue;
                                        }
                                        fileNumber++;
                                        // Names already in UploadFiles are skipped, so a resumed
                                        // record sends only what is left.
                                        if (!syrinexLogJson.BaseInfo.UploadFiles.Contains(fileName))
                                        {
                                            string sourceRemoteFile = dicSourceRemoteFileNames[fileName];
                                            string sourceLocalFile = GlobalVar.GetTobeZipDir(syrinexLogJson) + fileName;
                                            SftpUpload sftpUpload = null;
                                            // Uploader choice: an sftp: URL uses RenciUploadFile
                                            // or WinScpUpload according to IsRenciSftp. Otherwise
                                            // a non-empty SyrinexUserName uses HttpsUploadFile,
                                            // and anything else uses FileUpload.
                                            if (Url.StartsWith("sftp:"))
                                            {
                                    
                                                if (IsRenciSftp)
                                                {
                                                
                                                    sftpUpload = new RenciUploadFile();
                                                }
                                                else
                                                {
                                                    sftpUpload = new WinScpUpload();
                                                }
                                            }
                                            else if (SyrinexUserName!=null && SyrinexUserName!="")
                                            {
                                                sftpUpload = new HttpsUploadFile();
                                            }
                                            else
                                            {
                                                sftpUpload = new FileUpload();
                                            }
                                            ShowMsg("正在上传" + sourceLocalFile + " remoteFile:" + sourceRemoteFile + " sftpHostName:" + SftpHostName + " sftpPort:" + SftpPort.ToString());
                                            sftpUpload.ProgressEvent += new Action<string, int>(OnProgressEvent);
                                            int result=0;
                                            // With a non-null SyrinexUserName and a non-empty
                                            // SyrinexPassWord, the file goes to UpLoadPath with
                                            // those credentials. Otherwise it goes to its own
                                            // remote path with the SFTP credentials.
                                            if (SyrinexUserName!=null && SyrinexPassWord!="")
                                            {
                                                result = sftpUpload.UploadFile(UpLoadPath, sourceLocalFile, SftpHostName, SftpPort, SyrinexUserName, SyrinexPassWord);
                                            }
                                            else
                                            {
                                                result = sftpUpload.UploadFile(sourceRemoteFile, sourceLocalFile, SftpHostName, SftpPort, SftpUserName, SftpPassword);
                                            }
                                            // In the switch, "continue" moves on to the next file.
                                            // A not-connected result or an unknown code leaves the
                                            // file unrecorded for a later pass without counting a
                                            // failure. Only CODE_EXCEPTION breaks out to the
                                            // failure handling below.
                                            switch (result)
                                            {
                                                case SftpUpload.CODE_SFTP_NOT_CONNECT:
                                                    {
                                                        continue;
                                                    }
                                                case 0:
                                                    {
                                                        // On success the failure copy is removed, ErrorFlag
                                                        // is cleared and the name is added to UploadFiles.
                                                        // The record is saved at once, so a restart will not
                                                        // send that file again.
                                                        DelFailureFile(syrinexLogJson);
                                                        List<string> completeFiles = new List<string>();
                                                        syrinexLogJson.BaseInfo.ErrorFlag = 0;
                                                        syrinexLogJson.BaseInfo.UploadFiles.Add(fileName);
                                                        this.SaveJson(syrinexLogJson);
                                                        ShowMsg("上传 " + sourceLocalFile + " 成功");
                                                        LogFile.WriteLog("上传 " + sourceLocalFile + " 成功");
                                                        continue;
                                                    }
                                                case SftpUpload.CODE_EXCEPTION:
                                                    {
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        continue;
                                                    }
                                            }
                                            // On an exception result, TryCount rises and ErrorFlag
                                            // is set, the record is saved, and a copy goes to the
                                            // failure file name once, without overwriting an
                                            // existing copy.
                                            syrinexLogJson.BaseInfo.TryCount++;
                                            syrinexLogJson.BaseInfo.ErrorFlag = 1;
                                            this.SaveJson(syrinexLogJson);
                                            string failureFile = GlobalVar.GetTobeFailureFileName(syrinexLogJson);
                                            if (!File.Exists(failureFile))
                                            {
                                                File.Copy(jsonFileOriginal, failureFile);
                                            }
                                            ShowMsg("上传 " + sourceLocalFile + " 失败");
                                            LogFile.WriteLog("上传 " + sourceLocalFile + " 失败");
                                        }
                                    }
                                    LogFile.WriteLog(syrinexLogJson.BaseInfo.JsonFileOriginal + @" files.Count() " + fileNames.Count() + " syrinexLogJson.BaseInfo.UploadFiles.Count()" + syrinexLogJson.BaseInfo.UploadFiles.Count());
                                    // Done when the recorded names cover the list. For example, 5
                                    // names with 5 recorded raises status by 10 and calls
                                    // FinishUpload; with 4 recorded it only logs that the upload
                                    // is incomplete.
                                    if (fileNames.Count() <= syrinexLogJson.BaseInfo.UploadFiles.Count())
                                    {
                                        LogFile.WriteLog(syrinexLogJson.BaseInfo.JsonFileOriginal + " 全部上传完成 ");
                                        syrinexLogJson.BaseInfo.status += 10;
                                        SaveJson(syrinexLogJson);
                                        Thread.Sleep(100);
                                        this.FinishUpload(syrinexLogJson);
                                    }
                                    else
                                    {
                                        LogFile.WriteLog(syrinexLogJson.BaseInfo.JsonFileOriginal + " 没有全部上传完成 ");
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sends a non-record file through HttpsUploadFile, with fixed credentials, no remote path
        /// or host, and port 80. The check below always passes with the literal values given. A
        /// result of 0 returns. Every other code throws with the code in the message, so
        /// ThreadMaster logs it and does not call FinishUpload.
        /// </summary>
        private void UploadFileByOSS(string uploadFileFullName)
        {
            
            SftpUpload sftpUpload = null;
            sftpUpload=new HttpsUploadFile();
       
            sftpUpload.ProgressEvent += new Action<string, int>(OnProgressEvent);
            int result=0;
            string SyrinexUserName="<SYRINEX_USER_NAME>";
                                    string SyrinexPassWord="<SYRINEX_PASSWORD>";
            if (SyrinexUserName!=null && SyrinexPassWord!="")
            {
                result = sftpUpload.UploadFile(null, uploadFileFullName, null, 80, SyrinexUserName, SyrinexPassWord);
                switch (result)
                {
                    case SftpUpload.CODE_SFTP_NOT_CONNECT:
                         throw new Exception("上传 " + uploadFileFullName + " 失败:" + result.ToString());
                    case 0:
                    {
                  
                        LogFile.WriteLog("上传 " + uploadFileFullName + " 成功");
                        
                        return;
                    }
                    case SftpUpload.CODE_EXCEPTION:
                    {
                        throw new Exception("上传 " + uploadFileFullName + " 失败:" + result.ToString());
                    }
                    default:
                    {
                        throw new Exception("上传 " + uploadFileFullName + " 失败:" + result.ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Closes out a fully uploaded record. It deletes the TobeIng copy and the failure copy,
        /// moves both original logs from the Tobe log folder to the Finish log folder (replacing
        /// any copy already there), and merges the split and zip folders into their finish folders.
        /// The record file itself moves last. Each move has its own empty catch so one failure does
        /// not stop the next; other errors go to the outer catch, which logs them.
        /// </summary>
        public void FinishUpload(SyrinexLogJson syrinexLogJson)
        {
            LogFile.WriteLog(syrinexLogJson.BaseInfo.JsonFileOriginal + " 正在移动 ");
            try
            {
                string dataServiceLogFileOriginal = syrinexLogJson.BaseInfo.DataServiceLogFileOriginal;
                FileInfo fileInfo = new FileInfo(dataServiceLogFileOriginal);
                string syrinexTobeIngFileName = GlobalVar.GetTobeIngFile(syrinexLogJson);
                if (File.Exists(syrinexTobeIngFileName))
                    File.Delete(syrinexTobeIngFileName);
                DelFailureFile(syrinexLogJson);
                if (File.Exists(GlobalVar.GetTobeLogDir(syrinexLogJson) + syrinexLogJson.BaseInfo.LogFileOriginal))
                {
                    try
                    {
                        if (File.Exists(GlobalVar.GetFinishLogDir(syrinexLogJson) + syrinexLogJson.BaseInfo.LogFileOriginal))
                        {
                            File.Delete(GlobalVar.GetFinishLogDir(syrinexLogJson) + syrinexLogJson.BaseInfo.LogFileOriginal);
                        }
                        File.Move(GlobalVar.GetTobeLogDir(syrinexLogJson) + syrinexLogJson.BaseInfo.LogFileOriginal, GlobalVar.GetFinishLogDir(syrinexLogJson) + syrinexLogJson.BaseInfo.LogFileOriginal);
                    }
                    catch { }
                }
                else
                {
                    LogFile.WriteLog("不存在 " + GlobalVar.GetTobeLogDir(syrinexLogJson) + syrinexLogJson.BaseInfo.LogFileOriginal);
                }
                if (File.Exists(GlobalVar.GetTobeLogDir(syrinexLogJson) + syrinexLogJson.BaseInfo.DataServiceLogFileOriginal))
                {
                    try
                    {
                        if (File.Exists(GlobalVar.GetFinishLogDir(syrinexLogJson) + syrinexLogJson.BaseInfo.DataServiceLogFileOriginal))
                        {
                            File.Delete(GlobalVar.GetFinishLogDir(syrinexLogJson) + syrinexLogJson.BaseInfo.DataServiceLogFileOriginal);
                        }
                        File.Move(GlobalVar.GetTobeLogDir(syrinexLogJson) + syrinexLogJson.BaseInfo.DataServiceLogFileOriginal, GlobalVar.GetFinishLogDir(syrinexLogJson) + syrinexLogJson.BaseInfo.DataServiceLogFileOriginal);
                    }
                    catch { }
                }
                string tobeDir = GlobalVar.GetTobeSplitDir(syrinexLogJson);
                string finishDir = GlobalVar.GetFinishSplitDir(syrinexLogJson);

                if (Directory.Exists(tobeDir))
                {
                    // MoveDir ends with a non-recursive delete, which throws if anything was left
                    // behind. The outer catch then logs it, and the zip folder and the record
                    // itself are not moved.
                    MoveDir(tobeDir, finishDir);
                }

                tobeDir = GlobalVar.GetTobeZipDir(syrinexLogJson);
                finishDir = GlobalVar.GetFinishZipDir(syrinexLogJson);

                if (Directory.Exists(tobeDir))
                {
                    MoveDir(tobeDir, finishDir);
                }
                string jsonFileOriginal = syrinexLogJson.BaseInfo.JsonFileOriginal;
                string jsonFileName = GlobalVar.GetFinishJsonFileName(syrinexLogJson);
                try
                {
                    if (File.Exists(jsonFileName))
                    {
                        File.Delete(jsonFileName);
                    }
                    File.Move(jsonFileOriginal, jsonFileName);
                }
                catch { }
            }
            catch (Exception ex)
            {
                LogFile.logException(ex);
            }
        }

        /// <summary>
        /// Closes out a plain uploaded file, using the parameterless Tobe and Finish log folders
        /// and the file's name. The second existence check repeats the first, so the move is tried
        /// again only if the first one failed. Finally the uploaded file itself is moved to its
        /// finish name.
        /// </summary>
        public void FinishUpload(string uploadFullFileName)
        {
            LogFile.WriteLog(uploadFullFileName + " 正在移动 ");
            try
            {
                FileInfo fileInfo = new FileInfo(uploadFullFileName);
                string syrinexTobeIngFileName = GlobalVar.GetTobeIngFile(uploadFullFileName);
                if (File.Exists(syrinexTobeIngFileName))
                    File.Delete(syrinexTobeIngFileName);
                DelFailureFile(uploadFullFileName);
                if (File.Exists(GlobalVar.GetTobeLogDir() + fileInfo.Name))
                {
                    try
                    {
                        if (File.Exists(GlobalVar.GetFinishLogDir() + fileInfo.Name))
                        {
                            File.Delete(GlobalVar.GetFinishLogDir() + fileInfo.Name);
                        }
                        File.Move(GlobalVar.GetTobeLogDir() + fileInfo.Name, GlobalVar.GetFinishLogDir() + fileInfo.Name);
                    }
                    catch { }
                }
                else
                {
                    LogFile.WriteLog("不存在 " + GlobalVar.GetTobeLogDir() + fileInfo.Name);
                }
                if (File.Exists(GlobalVar.GetTobeLogDir() + fileInfo.Name))
                {
                    try
                    {
                        if (File.Exists(GlobalVar.GetFinishLogDir() + fileInfo.Name))
                        {
                            File.Delete(GlobalVar.GetFinishLogDir() + fileInfo.Name);
                        }
                        File.Move(GlobalVar.GetTobeLogDir() + fileInfo.Name, GlobalVar.GetFinishLogDir() + fileInfo.Name);
                    }
                    catch { }
                }
                string jsonFileOriginal = uploadFullFileName;
                string jsonFileName = GlobalVar.GetFinishJsonFileName(uploadFullFileName);
                try
                {
                    if (File.Exists(jsonFileName))
                    {
                        File.Delete(jsonFileName);
                    }
                    File.Move(jsonFileOriginal, jsonFileName);
                }
                catch { }
            }
            catch (Exception ex)
            {
                LogFile.logException(ex);
            }
        }
        /// <summary>
        /// Merges sourceDirName into destDirName recursively: subfolders first, then files. A file
        /// whose name already exists at the destination is deleted instead of moved, so the
        /// destination copy wins. Per-file errors are ignored, then the emptied source folder is
        /// deleted.
        /// </summary>
        private void MoveDir(string sourceDirName, string destDirName)
        {
            // A separator is appended so the names concatenated below form paths. For example,
            // "F\split" becomes "F\split\" and a file a.zip goes to "F\split\a.zip".
            if (!destDirName.EndsWith("\\") && !destDirName.EndsWith("/"))
            {
                destDirName = destDirName + System.IO.Path.DirectorySeparatorChar;
            }
            if (!Directory.Exists(destDirName))
                Directory.CreateDirectory(destDirName);
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();
            foreach (DirectoryInfo dirChild in dirs)
            {
                string srcDir = dirChild.FullName;
                string desDir = destDirName + dirChild.Name;

                MoveDir(srcDir, desDir);
            }
            try
            {
                FileInfo[] fileInfos = dir.GetFiles();
                foreach (FileInfo fileInfo in fileInfos)
                {
                    string srcFile = fileInfo.FullName;
                    string desFile = destDirName + fileInfo.Name;
                    try
                    {
                        if (!File.Exists(desFile))
                        {
                            File.Move(srcFile, desFile);
                        }
                        else
                        {
                            fileInfo.Delete();
                        }
                    }
                    catch { }
                }
            }
            catch { }


            // DirectoryInfo.Delete without recursion throws if a file failed to move or delete
            // above, and that exception reaches the caller.
            dir.Delete();

        }

        /// <summary>
        /// Removes the record's failure copy if one exists. It runs after a successful upload of
        /// any part and again when the record is finished.
        /// </summary>
        public static void DelFailureFile(SyrinexLogJson syrinexLogJson)
        {
            string failureFile = GlobalVar.GetTobeFailureFileName(syrinexLogJson);
            if (File.Exists(failureFile))
            {
                File.Delete(failureFile);
            }
        }
        /// <summary>
        /// Same as the overload above, but locates the failure copy from a plain file path.
        /// </summary>
        public static void DelFailureFile(string uploadFullFileName)
        {
            string failureFile = GlobalVar.GetTobeFailureFileName(uploadFullFileName);
            if (File.Exists(failureFile))
            {
                File.Delete(failureFile);
            }
        }

        /// <summary>
        /// Closes the form unless shutdown is already under way; FormClosing then raises ExitFlag.
        /// </summary>
        private void StopAndExit()
        {
            if (!ExitFlag)
            {
                this.Close();
            }
        }
        /// <summary>
        /// On a worker thread it calls itself on the UI thread through a synchronous Invoke, so the
        /// caller waits until the label is updated. Non-empty messages are also written raw to the
        /// log, while "" only clears the label.
        /// </summary>
        private void ShowMsg(string msg)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(this.ShowMsg), msg);
            }
            else
            {
                this.lblMsg.Text = msg;
                if (msg.Length > 0)
                {
                    LogFile.logRaw(msg);
                }
            }
        }
        /// <summary>
        /// Aborts whichever worker is still alive, with each step's errors ignored, then disposes
        /// the map and logs the shutdown. Environment.Exit(0) then ends the process, whatever other
        /// threads remain.
        /// </summary>
        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (threadSync != null)
                {
                    if (threadSync.IsAlive)
                    {
                        threadSync.Abort();
                    }
                    threadSync = null;
                }
            }
            catch { }
            try
            {
                if (threadMaster != null)
                {
                    if (threadMaster.IsAlive)
                    {
                        threadMaster.Abort();
                    }
                    threadMaster = null;
                }
            }
            catch { }
            if (mmf != null)
            {
                try
                {
                    mmf.Dispose();
                }
                catch { }
            }
            LogFile.log("程序关闭\r\n");
            System.Environment.Exit(0);
        }
        /// <summary>
        /// Restores a minimized window, brings it to the front, hides the tray icon and shows the
        /// taskbar button again.
        /// </summary>
        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
                this.Activate();
                this.notifyIcon.Visible = false;
                this.ShowInTaskbar = true;
            }
        }

        /// <summary>
        /// On minimize the taskbar button is always hidden, but the tray icon appears only when
        /// showNotifyIcon is "true". Otherwise a minimized window has neither a taskbar button nor
        /// a tray icon.
        /// </summary>
        private void FrmMain_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                if (showNotifyIcon != null && showNotifyIcon.ToLower().Equals("true"))
                {
                    this.notifyIcon.Visible = true;
                }
                this.ShowInTaskbar = false;
            }
        }
        /// <summary>
        /// Sets a control's text from any thread. ExitFlag is tested before and again just before
        /// the synchronous Invoke, so no new UI call starts once shutdown has begun. Errors, such
        /// as a form already disposed, are logged and not thrown.
        /// </summary>
        void SetTextBoxAndLabelText(Control textBoxAndLabel, string text)
        {
            try
            {
                if (ExitFlag)
                {
                    return;
                }
                if (this.InvokeRequired)
                {
                    if (!ExitFlag)
                    {
                        this.Invoke(new Action<Control, string>(this.SetTextBoxAndLabelText), new object[] { textBoxAndLabel, text });
                    }
                }
                else
                {
                    textBoxAndLabel.Text = text;
                }
            }
            catch (Exception ex)
            {
                LogFile.logException(ex);
            }
        }
    }
}
