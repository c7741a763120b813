/*
 * Describes a special tool by number, name and image URL, plus further strings and three
 * System.Drawing.Image members. It therefore holds loaded images, not only their addresses.
 */
namespace PrisaTia.Entitys.VDS_MXYM_01
{
    public class SpecialTools
    {
        private string _toolNum;
        private string _toolCn;
        private string _toolImgUrl;
        /// <summary>
        /// Image is IDisposable and this class never disposes it, so whoever replaces or discards
        /// an instance is responsible for releasing the images.
        /// </summary>
        private System.Drawing.Image _imgSource;
        private string _operator;
        private System.Drawing.Image _opration;
        private string _toolImgCatPart;
        private System.Drawing.Image _modelSource;
        public string toolNum
        {
            get { return _toolNum; }
            set { _toolNum = value; }
        }

        public string toolCn
        {
            get { return _toolCn; }
            set { _toolCn = value; }
        }

        public string toolImgUrl
        {
            get { return _toolImgUrl; }
            set { _toolImgUrl = value; }
        }

        public System.Drawing.Image imgSource
        {
            get { return _imgSource; }
            set { _imgSource = value; }
        }

        /// <summary>
        /// The @ prefix lets the C# keyword serve as an identifier; reflection and data binding see
        /// the name as operator.
        /// </summary>
        public string @operator
        {
            get { return _operator; }
            set { _operator = value; }
        }

        public System.Drawing.Image opration
        {
            get { return _opration; }
            set { _opration = value; }
        }

        public string toolImgCatPart
        {
            get { return _toolImgCatPart; }
            set { _toolImgCatPart = value; }
        }

        public System.Drawing.Image modelSource
        {
            get { return _modelSource; }
            set { _modelSource = value; }
        }
    }
}
