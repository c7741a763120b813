/*
 * Describes one ca operation by GUID, description, key and status, all strings. GUID is text
 * rather than System.Guid, so nothing checks its format.
 */
namespace PrisaTia.Entitys.VDS_ZNZD_01
{
    public class caOperation
    {
        private string _GUID;

        public string GUID
        {
            get { return _GUID; }
            // The this. qualifier changes nothing; it assigns the same field a bare name would.
            set { this._GUID = value; }
        }
        private string _description;

        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        private string _caKey;

        public string caKey
        {
            get { return _caKey; }
            set { _caKey = value; }
        }

        private string _caStatus;

        public string caStatus
        {
            get { return _caStatus; }
            set { _caStatus = value; }
        }
    }
}
