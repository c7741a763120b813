// Stand-in for CabLib's Extract (not served): the members the data set unpacking calls. The CAB
// archive is extracted by the cabextract program (Debian package cabextract); encrypted archives
// are not supported (the program sets an empty key).
using System;
using System.Diagnostics;

namespace CabLib
{
    public class Extract
    {
        private string key = string.Empty;

        public void SetDecryptionKey(string key)
        {
            this.key = key;
        }

        /// <summary>Extracts every file of the archive into the folder; throws when cabextract fails.</summary>
        public void ExtractFile(string cabFile, string targetFolder)
        {
            if (!string.IsNullOrEmpty(key))
            {
                throw new NotSupportedException("encrypted CAB archives are not supported here");
            }
            // cabextract takes this system's paths: the program's Windows separators are turned.
            ProcessStartInfo info = new ProcessStartInfo("cabextract", "-q -d \"" + targetFolder.Replace('\\', '/') + "\" \"" + cabFile.Replace('\\', '/') + "\"") { UseShellExecute = false };
            using (Process process = Process.Start(info))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new Exception("cabextract failed on " + cabFile);
                }
            }
        }
    }
}
