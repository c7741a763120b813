/*
 * Describes a manual linked from a Manual: its structure, link type, two link identifiers, name
 * and URL, all strings.
 */
namespace PrisaTia.Entitys.VDS_MXYM_01
{
    /// <summary>
    /// Identical field for field to VDS_GLSC_01.relevnatManualList yet a distinct type, so
    /// converting a list of one into the other means copying each property.
    /// </summary>
    public class RelevnatManual
    {
        private string _manualStru;
        private string _linkType;
        private string _linkSvpps;
        private string _linkFfc;
        private string _reMaName;
        private string _reMaUrl;
        /// <summary>
        /// All six values start null.
        /// </summary>
        public string manualStru
        {
            get { return _manualStru; }
            set { _manualStru = value; }
        }

        public string linkType
        {
            get { return _linkType; }
            set { _linkType = value; }
        }

        public string linkSvpps
        {
            get { return _linkSvpps; }
            set { _linkSvpps = value; }
        }

        public string linkFfc
        {
            get { return _linkFfc; }
            set { _linkFfc = value; }
        }

        public string reMaName
        {
            get { return _reMaName; }
            set { _reMaName = value; }
        }

        public string reMaUrl
        {
            get { return _reMaUrl; }
            set { _reMaUrl = value; }
        }
    }
}
