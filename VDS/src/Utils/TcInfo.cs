using System.Collections.Generic;

namespace VDS.Common.Utils
{
    /// <summary>
    /// The fault list the DTC service answers (JSON): one entry per fault, its text and its DTC code.
    /// The fault tree shows it; an empty one shows nothing.
    /// </summary>
    public class TcInfo
    {
        public List<TcItem> data = new List<TcItem>();
    }

    public class TcItem
    {
        public TcText tr = new TcText();
    }

    public class TcText
    {
        public string langStr;

        public string dtcHexValue;
    }
}
