/*
 * Carries one reply holding an int response code, error text and single instances of the four
 * VDS_ZNZD_01 types, which this using directive brings in.
 */
using PrisaTia.Entitys.VDS_ZNZD_01;

namespace PrisaTia.Entitys.VDS_ZNZD_02
{
    public class VDS_ZNZD_02
    {
        private int _ResponseCode;

        public int ResponseCode
        {
            get { return _ResponseCode; }
            set { _ResponseCode = value; }
        }

        private string _ErrMsg;

        public string ErrMsg
        {
            get { return _ErrMsg; }
            set { _ErrMsg = value; }
        }

        /// <summary>
        /// Property names here are PascalCase, unlike the camel-case names in VDS_ZNZD_01, so code
        /// moving data between the two must map names explicitly.
        /// </summary>
        private recommended _Recommended;

        public recommended Recommended
        {
            get { return _Recommended; }
            set { _Recommended = value; }
        }

        private repairOperation _RepairOperation;

        public repairOperation RepairOperation
        {
            get { return _RepairOperation; }
            set { _RepairOperation = value; }
        }

        private caOperation _CAOperation;

        public caOperation CAOperation
        {
            get { return _CAOperation; }
            set { _CAOperation = value; }
        }

        /// <summary>
        /// Each object is null until set, and that includes TCOperation and its nested
        /// perfectSymptoms list.
        /// </summary>
        private tcOperation _TCOperation;

        public tcOperation TCOperation
        {
            get { return _TCOperation; }
            set { _TCOperation = value; }
        }
    }
}
