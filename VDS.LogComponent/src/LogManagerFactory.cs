namespace VDS.LogComponent
{
    public class LogManagerFactory
    {
        /// <summary>
        /// Create log manager
        /// </summary>
        /// <param name="path">path of ECU.xml</param>
        /// <returns>Return a reference of LogManager</returns>
        static public ILogManager CreateLogManager(string path)
        {
            // Loads the address mapping before handing out the shared instance; a load failure is
            // not reported to the caller.
            LogManager.UpdateAddressMapping(path);
            return LogManager.Instance();
        }
    }
}
