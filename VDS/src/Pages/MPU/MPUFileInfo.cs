/*
 * Describes one file to be served over HTTP and offered to the target unit: its local path and
 * size, the serving host's address and port, and progress fields. server_ip is read from
 * MPUPPFControl.LocalHostIP when the object is built, so GetIPinfo must have set it first or
 * ToString throws.
 */
using System.IO;
using System.Net;
using VDS.AbstractForm;

namespace VDS.Pages.MPU
{
    public class MPUFileInfo
    {
        public string server_ip = MPUPPFControl.LocalHostIP.ToString();
        public byte[] ServerMac;
        public byte[] ServerIP;
        public static IPAddress TargetMPUIPAddress;
        public int Port;
        public long oneFilePackageSize;
        public string FilePath;
        public string Filename;
        public string IPaddress;
        public FileInfo Fileinfo;
        public int Process;
        public int TaskId;
        public MPUFileInfo() { }
        public string URL
        {
            get
            {
                return string.Format("http://{0}:{1}/{2}", server_ip, Port, Filename);
            }
        }
    }
}
