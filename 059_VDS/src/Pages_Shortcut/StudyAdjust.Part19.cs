namespace VDS.Pages_Shortcut
{
    public partial class StudyAdjust
    {
        /// <summary>
        /// The designer part between Part18 and Part20 is not in the first commit; the controls it
        /// laid out (tabPage1-6, tabPage9-12, myTabControl6/10, vdsButton1-20, label39-47, ...) are
        /// created by Part1 and stay unparented.
        /// </summary>
        private void InitializeComponentPart19()
        {
        }
    }
}
