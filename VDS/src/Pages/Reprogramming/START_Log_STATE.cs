namespace VDS.Pages.Reprogramming
{
    /// <summary>
    /// ReprogrammingPage.StartLog: the log was started by a click (search) and ends failed when
    /// left, or the files are found and the programming runs, and it ends succeeded.
    /// </summary>
    public enum START_Log_STATE
    {
        START_CLICK_BTN = 1,
        START_DO_PROGRAM = 2,
    }
}
