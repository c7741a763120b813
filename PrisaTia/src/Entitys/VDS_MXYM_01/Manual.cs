/*
 * Describes a manual by type, URL and name, together with a numeric tool value and a list of
 * related manuals.
 */
namespace PrisaTia.Entitys.VDS_MXYM_01
{
    public class Manual
    {
        private string _type;
        private string _manualUrl;
        private string _manualName;
        /// <summary>
        /// tool is the only double in this class; when unset it reads as 0.
        /// </summary>
        private double _tool;
        /// <summary>
        /// Null until assigned. Its elements are RelevnatManual, a different type from
        /// VDS_GLSC_01.relevnatManualList.
        /// </summary>
        private System.Collections.Generic.List<RelevnatManual> _relevnatManualList;

        public string type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string manualUrl
        {
            get { return _manualUrl; }
            set { _manualUrl = value; }
        }

        public string manualName
        {
            get { return _manualName; }
            set { _manualName = value; }
        }

        public double tool
        {
            get { return _tool; }
            set { _tool = value; }
        }

        public System.Collections.Generic.List<RelevnatManual> relevnatManualList
        {
            get { return _relevnatManualList; }
            set { _relevnatManualList = value; }
        }
    }
}
