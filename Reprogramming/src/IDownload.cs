/*
 * Declares the status record a download reports and the contract each download class offers:
 * initialize with a vehicle and configuration, start, poll status into a caller's struct, cancel,
 * and query activity.
 */
namespace Reprogramming
{
    public struct DownloadStatusOutput
    {
        public int error_code;
        public int propotion;
        public string cause;
        public string description;
        public string odo;
        public string softnumber;
        public string serialnumber;
    }

    interface IECUDownload
    {
        int StartDownload();
        int GetDownloadStatus(ref DownloadStatusOutput status);
        int CancelDownload();
        bool AtDownloading();
        bool Initialize(string vehicle, GALBERADownloadConf conf);
    }   
}
