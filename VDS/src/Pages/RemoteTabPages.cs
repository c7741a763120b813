/*
 * Declares two delegate types, one taking label text and one taking nothing, and an enum naming
 * sixteen tab pages.
 */
namespace VDS.Pages
{
    public delegate void ChangeTimeOfLabel(string Labeltxt);

    public delegate void delStopfunction();

    /// <summary>
    /// Values run from 0 to 15 without gaps, so every integer in that range casts to a named page.
    /// </summary>
    public enum RemoteTabPages
    {
        tpRemoteReader = 0,
        tpRemotePrompt = 1,
        tpRemoteAddStart = 2,
        tpRemoteAddBarCode = 3,
        tpRemoteAddContinue = 4,
        tpRemoteDisRc = 5,
        tpRmtDisExstIdntfy = 6,
        tpRmtDisExstExcute = 7,
        tpRmtDisContinue = 8,
        tpRmtTestWelcome = 9,
        tpRmtTestExcute = 10,
        tpRmtTestContinue = 11,
        tpRmtActiveWelcome = 12,
        tpRmtActiveSelect = 13,
        tpRmtActiveContinue = 14,
        tpDisRmtSelect = 15,
    }
}
