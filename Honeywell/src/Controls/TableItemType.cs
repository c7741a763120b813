namespace VDS.Ctrls
{

    /// <summary>
    /// Tells us if the TableItem is a icon or text
    /// </summary>
    public enum TableItemType
    {
        /// <summary>
        /// Text is 0, so an unset item type reads as text.
        /// </summary>
        Text = 0,
        Icon = 1,
        // the names the pages give an icon cell
        Image = Icon,
        HeadImage = Icon
    }
}
