namespace VDS.Utils
{
    /// <summary>
    /// Carries a dialog's answer back to the caller: IsTrue for a confirmation, Value for an
    /// entered or chosen value.
    /// </summary>
    public class ValueBox
    {
        public bool IsTrue { get; set; }

        public object Value { get; set; }

        /// <summary>The folder and the file name a save dialog chose (ExportMessageBox).</summary>
        public string FilePath { get; set; }

        public string FileName { get; set; }
    }
}
