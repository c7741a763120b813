using System.Collections.Generic;
using VDS.Dico;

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

    public partial class StudyAdjust
    {
        /// <summary>
        /// One TCM learned value shown before and after a delete: its group (DID) and item text
        /// ids, the parameter's short name that is read, an optional unit text id or flag. The
        /// groups take the delete codes in their order (04 has no group).
        /// </summary>
        public class TCMDisplay
        {
            private static readonly Dictionary<int, string> ExcuteCodes = new Dictionary<int, string>
            {
                { 0xA7F4, "00" }, { 0xA7F5, "01" }, { 0xA7F6, "02" }, { 0xA7F7, "03" }, { 0xA7E4, "05" },
                { 0xA7E5, "06" }, { 0xA7E6, "07" }, { 0xA7E7, "08" }, { 0xA7E8, "09" }, { 0xA7E9, "0A" }
            };

            public TCMDisplay(int didIndex, int itemIndex, string shortName)
            {
                DIDIndex = didIndex;
                ItemIndex = itemIndex;
                ShortName = shortName;
                ExcuteCode = ExcuteCodes.ContainsKey(didIndex) ? ExcuteCodes[didIndex] : string.Empty;
            }

            public TCMDisplay(int didIndex, int itemIndex, string shortName, int unitIndex)
                : this(didIndex, itemIndex, shortName)
            {
                UnitIndex = unitIndex;
            }

            public TCMDisplay(int didIndex, int itemIndex, string shortName, bool flag)
                : this(didIndex, itemIndex, shortName)
            {
                Flag = flag;
            }

            public int DIDIndex { get; private set; }
            public int ItemIndex { get; private set; }
            public int UnitIndex { get; private set; }
            public bool Flag { get; private set; }
            public string ShortName { get; private set; }
            public string ExcuteCode { get; private set; }
            public string Message { get; set; }
            public bool IsThrowException { get; set; }
            public string BfExcuteValue { get; set; }
            public string AftExcuteValue { get; set; }

            public string GroupName { get { return VdsString.GetVdsString((uint)DIDIndex); } }
            public string CounterName { get { return VdsString.GetVdsString((uint)ItemIndex); } }
            public string Unit { get { return UnitIndex == 0 ? string.Empty : VdsString.GetVdsString((uint)UnitIndex); } }
            public string OutBfExcuteValue { get { return IsThrowException ? Message : BfExcuteValue; } }
            public string OutAftExcuteValue { get { return IsThrowException ? Message : AftExcuteValue; } }
        }
    }
}
