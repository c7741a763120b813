/*
 * Carries an int responseCode, an error message and a task code. Unlike VDS_ZNZD_01, whose
 * responseCode is a string, this one reads 0 when unset.
 */
namespace PrisaTia.Entitys.VDS_RWDH_01
{
    public class VDS_RWDH_01
    {
        private int _responseCode;

        public int responseCode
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

        private string _taskCode;

        public string taskCode
        {
            get { return _taskCode; }
            set { _taskCode = value; }
        }
    }
}
