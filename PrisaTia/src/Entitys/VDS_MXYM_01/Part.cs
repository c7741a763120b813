/*
 * Describes one part and stores values only. It holds number and name strings, yl and lr,
 * replacement and new-part strings with ffc variants of those two, a remark, an int image flag and
 * a picture list.
 */
namespace PrisaTia.Entitys.VDS_MXYM_01
{
    public class Part
    {
        private string _partNo;
        public string partNo
        {
            get { return _partNo; }
            set { _partNo = value; }
        }

        private string _partName;

        public string partName
        {
            get { return _partName; }
            set { _partName = value; }
        }

        private string _yl;

        public string yl
        {
            get { return _yl; }
            set { _yl = value; }
        }

        private string _lr;

        public string lr
        {
            get { return _lr; }
            set { _lr = value; }
        }

        private string _replaces;

        public string replaces
        {
            get { return _replaces; }
            set { _replaces = value; }
        }

        private string _newParts;

        public string newParts
        {
            get { return _newParts; }
            set { _newParts = value; }
        }

        /// <summary>
        /// ffcReplace and ffcNewParts are separate fields parallel to replaces and newParts;
        /// filling one pair does not fill the other.
        /// </summary>
        private string _ffcReplace;

        public string ffcReplace
        {
            get { return _ffcReplace; }
            set { _ffcReplace = value; }
        }

        private string _ffcNewParts;

        public string ffcNewParts
        {
            get { return _ffcNewParts; }
            set { _ffcNewParts = value; }
        }

        private string _remark;
        public string remark
        {
            get { return _remark; }
            set { _remark = value; }
        }



        /// <summary>
        /// 图信息 是否显示，为了避免20200531二次帮助待定状态下新接口和旧图在一起
        /// </summary>
        private int _showImg = 0;
        /// <summary>
        /// The flag is an int rather than a bool, so callers compare numbers. Its initializer of 0
        /// equals the int default, so an unset part reports 0.
        /// </summary>
        public int showImg
        {
            get { return _showImg; }
            set { _showImg = value; }
        }
        private System.Collections.Generic.List<ImgList> _pictureGroup;
        /// <summary>
        /// Null unless assigned, even when showImg is nonzero, so readers should check it before
        /// iterating.
        /// </summary>
        public System.Collections.Generic.List<ImgList> pictureGroup
        {
            get { return _pictureGroup; }
            set { _pictureGroup = value; }
        }
    }
}
