/*
 * Holds a guid with its Chinese name and a step's Chinese name, three strings with no logic. guid
 * is text, not System.Guid, so no format is checked.
 */
namespace PrisaTia.Entitys.VDS_YZBZ_01
{
    public class VDS_YZBZ_01
    {
        private string _guid;

        public string guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        private string _guidChnName;

        public string guidChnName
        {
            get { return _guidChnName; }
            set { _guidChnName = value; }
        }
        private string _stepChnName;

        public string stepChnName
        {
            get { return _stepChnName; }
            set { _stepChnName = value; }
        }

    }
}
