/*
 * Describes one recommendation with a numeric step, a description, a new marker, a GUID and an
 * untyped valueMember.
 */
namespace PrisaTia.Entitys.VDS_ZNZD_01
{
    public class recommended
    {
        /// <summary>
        /// step is a double here but a string in repairOperation and perfectSymptoms.
        /// </summary>
        private double _step;

        public double step
        {
            get { return _step; }
            set { _step = value; }
        }
        private string _description;

        public string description
        {
            get { return _description; }
            set { _description = value; }
        }

        private string _isNew;

        public string isNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }


        private string _GUID;

        public string GUID
        {
            get { return _GUID; }
            set { this._GUID = value; }
        }
        /// <summary>
        /// object accepts any value, so readers must cast it, and an unset member is null.
        /// </summary>
        private object _valueMember;

        public object valueMember
        {
            get { return _valueMember; }
            set { _valueMember = value; }
        }
    }
}
