using VDS.Dico;

namespace VDS.Pages_Shortcut
{
    public partial class StudyAdjust
    {
        /// <summary>
        /// One TCM learning value shown before and after a reset: its group and counter (string
        /// resource ids), the parameter it is read by and its unit (a string resource id, 0 for none).
        /// </summary>
        public class TCMDisplay
        {
            private readonly int groupId;
            private readonly int counterId;
            private readonly int unitId;

            public TCMDisplay(int groupId, int counterId, string shortName, int unitId = 0)
            {
                this.groupId = groupId;
                this.counterId = counterId;
                this.unitId = unitId;
                ShortName = shortName;
            }

            /// <summary>flag is kept as given: the callers pass it for some counters without a unit.</summary>
            public TCMDisplay(int groupId, int counterId, string shortName, bool flag) : this(groupId, counterId, shortName)
            {
                Flag = flag;
            }

            public bool Flag { get; private set; }
            public string ShortName { get; private set; }
            public string Message { get; set; }
            public bool IsThrowException { get; set; }
            public string BfExcuteValue { get; set; } = "";
            public string AftExcuteValue { get; set; } = "";
            public string GroupName { get { return VdsString.GetVdsString((uint)groupId); } }
            public string CounterName { get { return VdsString.GetVdsString((uint)counterId); } }
            public string Unit { get { return unitId == 0 ? "" : VdsString.GetVdsString((uint)unitId); } }
            /// <summary>The value read before, or the read's message where it threw.</summary>
            public string OutBfExcuteValue { get { return IsThrowException ? Message : BfExcuteValue; } }
            public string OutAftExcuteValue { get { return IsThrowException ? Message : AftExcuteValue; } }
        }
    }
}
