namespace Rush.Data
{
    /// <summary>The settings of the download in progress, set by ReprogramBase.Initialize.</summary>
    static class DataContainer
    {
        public static GALBERADownloadConf Conf;
    }
}
