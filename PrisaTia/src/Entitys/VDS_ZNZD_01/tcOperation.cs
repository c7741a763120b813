/*
 * Describes one tc operation by GUID, description and tc key, together with the perfectSymptoms
 * list that belongs to it.
 */
namespace PrisaTia.Entitys.VDS_ZNZD_01
{
    public class tcOperation
    {
        private string _GUID;

        public string GUID
        {
            get { return _GUID; }
            set { this._GUID = value; }
        }
        private string _description;

        public string description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Null until assigned, so readers must check it before iterating.
        /// </summary>
        private System.Collections.Generic.List<Entitys.VDS_ZNZD_01.perfectSymptoms> _perfectSymptoms;

        public System.Collections.Generic.List<Entitys.VDS_ZNZD_01.perfectSymptoms> perfectSymptoms
        {
            get { return _perfectSymptoms; }
            set { _perfectSymptoms = value; }
        }
        /// <summary>
        /// tcKey sits apart from GUID; nothing here ties the two together.
        /// </summary>
        private string _tcKey;

        public string tcKey
        {
            get { return _tcKey; }
            set { _tcKey = value; }
        }
    }
}
