namespace VDS.Pages_Shortcut
{
    public partial class StudyAdjust
    {
        /// <summary>
        /// The designer part between Part18 and Part20 is not in the first commit. Part1 creates
        /// tabPage1-3 just before myTabControl6 and tabPage4-5 just after myTabControl10, so those
        /// are their pages (VisibleChanged selects myTabControl6's first page); the rest of that
        /// part's layout (the pages' panels, vdsButton1-8, label39-47, ...) is not known and those
        /// controls stay unparented.
        /// </summary>
        private void InitializeComponentPart19()
        {
            this.myTabControl6.Controls.Add(this.tabPage1);
            this.myTabControl6.Controls.Add(this.tabPage2);
            this.myTabControl6.Controls.Add(this.tabPage3);
            this.myTabControl10.Controls.Add(this.tabPage4);
            this.myTabControl10.Controls.Add(this.tabPage5);
        }
    }
}
