using NLog;

namespace VDS.NLogII
{
    /// <summary>Line log of the diagnostic session, written through NLog; lines carry the workshop name once it is known.</summary>
    public class NewNLog
    {
        private static readonly Logger Logger = LogManager.GetLogger("NewNLog");

        public static string WorkShopName = string.Empty;

        public static void Log(string line)
        {
            Logger.Info(string.IsNullOrEmpty(WorkShopName) ? line : WorkShopName + "|" + line);
        }
    }
}
