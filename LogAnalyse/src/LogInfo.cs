/*
 * Holds one parsed log line's four text fields, filled by GetLog.
 */
namespace LogAnalyse
{
    public class LogInfo
    {
        public string time;
        public string level;
        public string source;
        public string message;
    }
}
