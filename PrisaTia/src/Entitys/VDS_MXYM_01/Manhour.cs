/*
 * Holds a labor code, name and time. laborTime is a string, so summing times across entries
 * requires parsing each value.
 */
namespace PrisaTia.Entitys.VDS_MXYM_01
{
    public class Manhour
    {
        /// <summary>
        /// This backing field uses a double underscore, unlike its siblings.
        /// </summary>
        private string __laborCode;
        public string laborCode
        {
            get { return __laborCode; }
            set { __laborCode = value; }
        }

        private string _laborName;

        public string laborName
        {
            get { return _laborName; }
            set { _laborName = value; }
        }

        private string _laborTime;

        public string laborTime
        {
            get { return _laborTime; }
            set { _laborTime = value; }
        }
    }
}
