/*
 * Describes one repair operation: step, recommended index, ca description, probability, economy
 * index, GUID and an untyped valueMember.
 */
namespace PrisaTia.Entitys.VDS_ZNZD_01
{
    public class repairOperation
    {
        private string _step;

        public string step
        {
            get { return _step; }
            set { _step = value; }
        }
        /// <summary>
        /// A double here, while perfectSymptoms.recommendedIndex is a string, so matching the two
        /// needs parsing.
        /// </summary>
        private double _recommendedIndex;

        public double recommendedIndex
        {
            get { return _recommendedIndex; }
            set { _recommendedIndex = value; }
        }
        private string _caDescription;

        public string caDescription
        {
            get { return _caDescription; }
            set { _caDescription = value; }
        }
        /// <summary>
        /// Has no range check; any double, including a negative value or NaN, is stored as given.
        /// </summary>
        private double _probability;

        public double probability
        {
            get { return _probability; }
            set { _probability = value; }
        }
        /// <summary>
        /// economyIndex stays a string, unlike the numeric probability beside it, so sorting by it
        /// is textual unless parsed.
        /// </summary>
        private string _economyIndex;

        public string economyIndex
        {
            get { return _economyIndex; }
            set { _economyIndex = value; }
        }
        private string _GUID;

        public string GUID
        {
            get { return _GUID; }
            set { this._GUID = value; }
        }
        private object _valueMember;

        public object valueMember
        {
            get { return _valueMember; }
            set { _valueMember = value; }
        }
    }
}
