/*
 * Holds a diagnosis reply: task code, response code and error text as strings, then lists of
 * recommendations, repair operations, ca operations and tc operations, each null until assigned.
 */
namespace PrisaTia.Entitys.VDS_ZNZD_01
{
    public class VDS_ZNZD_01
    {
        private string _taskCode;

        public string taskCode
        {
            get { return _taskCode; }
            set { _taskCode = value; }
        }

        /// <summary>
        /// responseCode is a string here but an int in VDS_ZNZD_02 and VDS_RWDH_01, so the same
        /// check needs parsing here.
        /// </summary>
        private string _responseCode;

        public string responseCode
        {
            get { return _responseCode; }
            set { _responseCode = value; }
        }

        private string _errMsg;

        public string errMsg
        {
            get { return _errMsg; }
            set { _errMsg = value; }
        }

        /// <summary>
        /// VDS_ZNZD_02 holds one object of each of these four types, whereas this class holds lists
        /// of them.
        /// </summary>
        private System.Collections.Generic.List<recommended> _recommended;

        public System.Collections.Generic.List<recommended> recommended
        {
            get { return _recommended; }
            set { _recommended = value; }
        }

        private System.Collections.Generic.List<repairOperation> _repairOperation;

        public System.Collections.Generic.List<repairOperation> repairOperation
        {
            get { return _repairOperation; }
            set { _repairOperation = value; }
        }

        private System.Collections.Generic.List<caOperation> _caOperation;

        public System.Collections.Generic.List<caOperation> caOperation
        {
            get { return _caOperation; }
            set { _caOperation = value; }
        }

        /// <summary>
        /// Each tcOperation in turn holds its own perfectSymptoms list, which can also be null.
        /// </summary>
        private System.Collections.Generic.List<Entitys.VDS_ZNZD_01.tcOperation> _tcOperation;

        public System.Collections.Generic.List<Entitys.VDS_ZNZD_01.tcOperation> tcOperation
        {
            get { return _tcOperation; }
            set { _tcOperation = value; }
        }
    }
}
