/*
 * Has the same int ResponseCode and ErrMsg shape as VDS_BZJL_BC_01 but is a separate type, so
 * neither can be assigned to the other.
 */
namespace PrisaTia.Entitys.VDS_ZNGB_01
{
    public class VDS_ZNGB_01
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
    }
}
