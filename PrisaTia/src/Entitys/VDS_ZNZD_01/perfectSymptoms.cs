/*
 * Describes one symptom under a tcOperation: a step, tc and tr descriptions, a tr status, a
 * multiple-selection marker, a tr key and a recommended index, all strings.
 */
namespace PrisaTia.Entitys.VDS_ZNZD_01
{
    public class perfectSymptoms
    {
        private string _step;

        public string step
        {
            get { return _step; }
            set { _step = value; }
        }
        private string _tcDescription;

        public string tcDescription
        {
            get { return _tcDescription; }
            set { _tcDescription = value; }
        }
        private string _trDescription;

        public string trDescription
        {
            get { return _trDescription; }
            set { _trDescription = value; }
        }
        private string _trStatus;

        public string trStatus
        {
            get { return _trStatus; }
            set { _trStatus = value; }
        }
        /// <summary>
        /// multipleSelection is a string rather than a bool, so each reader decides which text
        /// counts as selected.
        /// </summary>
        private string _multipleSelection;

        public string multipleSelection
        {
            get { return _multipleSelection; }
            set { _multipleSelection = value; }
        }
        private string _trKey;

        public string trKey
        {
            get { return _trKey; }
            set { _trKey = value; }
        }
        /// <summary>
        /// Stored as a string, while repairOperation.recommendedIndex is a double, so linking the
        /// two needs a conversion, for example parsing "2" to 2.0.
        /// </summary>
        private string _recommendedIndex;

        public string recommendedIndex
        {
            get { return _recommendedIndex; }
            set { _recommendedIndex = value; }
        }
    }
}
