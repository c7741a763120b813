namespace VDS.Pages_Shortcut
{
    /// <summary>Text ids of the learning page's buttons (lines of the translation file).</summary>
    public enum LineString : uint
    {
        IDS_STRING816 = 816,
        IDS_STRING1168 = 1168,
        IDS_STRING1498 = 1498,
        IDS_STRING1504 = 1504,
        IDS_STRING1512 = 1512,
        IDS_STRING1566 = 1566,
        IDS_STRING2568 = 2568,
        IDS_STRING2636 = 2636,
        IDS_STRING3256 = 3256
    }

    /// <summary>Compares an ECU reply with the expected one.</summary>
    public delegate bool CompareString(string pBaseString, string pCompareString);

    /// <summary>One TCM learned value to delete: its code, name, and the outcome of its reset.</summary>
    public class DelTCMChildren
    {
        public string DicXXCode { get; set; }
        public string DicName { get; set; }
        public bool ExcuteResult { get; set; }
        public string Message { get; set; }
    }
}
