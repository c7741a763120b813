/*
 * Describes one part picture file by name, size, CRC-32 and URL, all strings; Part.pictureGroup
 * holds these.
 */
namespace PrisaTia.Entitys.VDS_MXYM_01
{
    /// <summary>
    /// Has the same fields as CircuitDiagramMessage yet is a separate type, so one cannot stand in
    /// for the other.
    /// </summary>
    public class ImgList
    {
        private string _fileName;
        private string _fileSize;
        private string _crc32;
        private string _url;

        public string fileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public string fileSize
        {
            get { return _fileSize; }
            set { _fileSize = value; }
        }

        public string crc32
        {
            get { return _crc32; }
            set { _crc32 = value; }
        }

        public string url
        {
            get { return _url; }
            set { _url = value; }
        }
    }
}
