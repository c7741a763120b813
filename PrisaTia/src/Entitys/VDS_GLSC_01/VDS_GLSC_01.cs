/*
 * Describes a manual structure and the manuals related to it. Each related entry carries a
 * structure, a link type, two link identifiers, a name and a URL, all strings with no logic
 * attached.
 */
namespace PrisaTia.Entitys.VDS_GLSC_01
{
    /// <summary>
    /// Has the same six string fields as VDS_MXYM_01.RelevnatManual but is a separate type, so
    /// moving data between the two needs field-by-field copying.
    /// </summary>
    public class relevnatManualList
    {
        private string _manualStru;
        private string _linkType;
        private string _linkSvpps;
        private string _linkFfc;
        private string _reMaName;
        private string _reMaUrl;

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

    /// <summary>
    /// Both members start as null; callers must check relevnatManualList before iterating it.
    /// </summary>
    public class VDS_GLSC_01
    {
        private string _manualStru;
        private System.Collections.Generic.List<relevnatManualList> _relevnatManualList;

        public string manualStru
        {
            get { return _manualStru; }
            set { _manualStru = value; }
        }

        public System.Collections.Generic.List<relevnatManualList> relevnatManualList
        {
            get { return _relevnatManualList; }
            set { _relevnatManualList = value; }
        }
    }
}
