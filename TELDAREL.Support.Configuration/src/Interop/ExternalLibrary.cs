using System;
using System.IO;
using System.Runtime.InteropServices;

namespace TELDAREL.Support.Interop
{
    /// <summary>
    /// A native library loaded from a path at run time, whose exports the subclass binds to
    /// delegates. Off Windows a "Name.dll" path also finds "libName.so" beside it or beside the
    /// program.
    /// </summary>
    public abstract class ExternalLibrary
    {
        private IntPtr _handle;

        protected ExternalLibrary(string path)
        {
            LibraryPath = path;
            _handle = Load(path);
            if (_handle == IntPtr.Zero)
                throw new DllNotFoundException(string.Format("{0} could not be loaded from {1}", LibraryDescription, path));
            BindLibrary();
        }

        public string LibraryPath { get; private set; }

        /// <summary>
        /// Unloads the library; its bound functions must not be called afterwards.
        /// </summary>
        public void Dispose()
        {
            if (_handle != IntPtr.Zero)
            {
                if (IsWindows)
                    FreeLibrary(_handle);
                else
                    dlclose(_handle);
                _handle = IntPtr.Zero;
            }
        }

        public abstract string LibraryDescription { get; }

        protected abstract void BindLibrary();

        protected Delegate GetDelegateForFunction(Type delegateType, string functionName)
        {
            IntPtr function = IsWindows ? GetProcAddress(_handle, functionName) : dlsym(_handle, functionName);
            if (function == IntPtr.Zero)
                throw new EntryPointNotFoundException(string.Format("{0} has no function {1}", LibraryDescription, functionName));
            return Marshal.GetDelegateForFunctionPointer(function, delegateType);
        }

        private static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        private static IntPtr Load(string path)
        {
            if (IsWindows)
                return LoadLibrary(path);
            string name = "lib" + Path.GetFileNameWithoutExtension(path) + ".so";
            foreach (string candidate in new[] { path, Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), name), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name) })
            {
                if (File.Exists(candidate))
                {
                    IntPtr handle = dlopen(Path.GetFullPath(candidate), RTLD_NOW);
                    if (handle != IntPtr.Zero)
                        return handle;
                }
            }
            return IntPtr.Zero;
        }

        private const int RTLD_NOW = 2;

        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr LoadLibrary(string path);

        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        private static extern IntPtr GetProcAddress(IntPtr module, string name);

        [DllImport("kernel32")]
        private static extern bool FreeLibrary(IntPtr module);

        [DllImport("libdl.so.2")]
        private static extern int dlclose(IntPtr handle);

        [DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string path, int flags);

        [DllImport("libdl.so.2")]
        private static extern IntPtr dlsym(IntPtr handle, string name);
    }
}
