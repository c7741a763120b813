namespace BaseSentences
{
    /// <summary>
    /// One line of a ShowMessageStep: a resource key (or, with IsResource false, a DOP name),
    /// its style and the blanks put before it.
    /// </summary>
    public class ShowMessage
    {
        public EnumMessageStyle Style = EnumMessageStyle.Normal;
        public string PreBlank = "0";
        public string Resource = "";
        public bool IsResource = true;
        public string Text = "";
    }
}
