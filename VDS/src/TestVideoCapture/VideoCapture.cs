/*
 * Static wrappers around a native recorder library, used for both screen recording and playback.
 * The recording path initialises the library with GetInitRecoder, starts with GetBeginRecorder,
 * finishes with GetStopRecorde (passing the vehicle details) and releases it with
 * GetDestroyRecorder. The playback path initialises with GetInitVideoCapturePlayBack, opens a file
 * with GetLoadFile and plays with GetVideoCapturePlayBack. GetGetVin and GetGetDescription read
 * text back into caller buffers. The only shared state is the static library handle that LoadDll
 * sets.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using VDS.Dico;

namespace TestVideoCapture
{
    public class VideoCapture
    {
        public VideoCapture()
        {
        }

        /// <summary>
        /// 映射库
        /// </summary>
        private static IntPtr hModule = IntPtr.Zero;

        #region 库函数映射
        /// <summary>
        /// LoadLibrary returns a zero handle on failure; every other import binds to
        /// dllRecorder.dll with Unicode strings and the cdecl convention.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string lpFileName);
        [DllImport("dllRecorder.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int InitRecorder(string vcDir);
        [DllImport("dllRecorder.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int StopRecorder(string reseller, string vinNumber, string brand, string model, string description);
        [DllImport("dllRecorder.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DestoryRecorder();
        [DllImport("dllRecorder.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int BeginRecorder(string exeName, string exeTitle);
        [DllImport("dllRecorder.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int InitVideoCapturePlayBack();
        [DllImport("dllRecorder.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int LoadFile(string filePath);
        [DllImport("dllRecorder.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VideoCapturePlayBack(string videoCaptureDir, string filePath);
        [DllImport("dllRecorder.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetVin(StringBuilder value);
        [DllImport("dllRecorder.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetDescription(StringBuilder value);
        #endregion

        /// <summary>
        /// 加载库
        /// </summary>
        /// <param name="lpFileName">库路径和名称</param>
        public static void LoadDll(string lpFileName)
        {
            // Each call overwrites the shared handle, so it holds only the most recently loaded
            // library, and it is never freed here.
            hModule = LoadLibrary(lpFileName);
            // A zero handle means the load failed; the exception text is resource string 394
            // followed by the path that failed.
            if (hModule == IntPtr.Zero) { throw new Exception(VdsString.GetVdsString(394)+ lpFileName); }
        }

        #region 插件方法
        public static int GetInitRecoder(string vcDir)
        {
            // Both paths come from the current working directory, so a changed working directory
            // makes LoadDll throw before InitRecorder runs.
            string strPath = System.IO.Directory.GetCurrentDirectory();
            // A working directory of C:\App loads C:\App\Data\Resources\xul.dll first, then
            // C:\App\dllRecorder.dll.
            LoadDll(strPath + @"\Data\Resources\xul.dll");
            LoadDll(strPath + @"\dllRecorder.dll");
            var result = InitRecorder(vcDir);
            // A result of 1 shows a message and then returns 1; any other result is passed back
            // unchanged.
            if (result == 1)
            {
                MessageBox.Show(VdsString.GetVdsString(395));
                return 1;
            }
            return result;
        }

        public static int GetBeginRecorder(string exeName, string exeTitle)
        {
            return BeginRecorder(exeName, exeTitle);
        }

        public static int GetStopRecorde(string reseller, string vinNumber, string brand, string model, string description)
        {
            return StopRecorder(reseller, vinNumber, brand, model, description);
        }

        public static int GetDestroyRecorder()
        {
            return DestoryRecorder();
        }
        public static int GetInitVideoCapturePlayBack(string vcDir)
        {
            // Here the library is loaded by a relative name, so the Windows DLL search order
            // chooses which file is used.
            LoadDll(@"dllRecorder.dll");
            return InitVideoCapturePlayBack();
        }

        public static int GetLoadFile(string filePath)
        {
            return LoadFile(filePath);
        }


        public static int GetVideoCapturePlayBack(string videoCaptureDir, string filePath)
        {
            return VideoCapturePlayBack(videoCaptureDir, filePath);
        }
        public static int GetGetVin(StringBuilder value)
        {
            return GetVin(value);
        }

        public static int GetGetDescription(StringBuilder value)
        {
            return GetDescription(value);
        }
        #endregion



    }
}
