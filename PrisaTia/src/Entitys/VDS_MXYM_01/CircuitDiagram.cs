/*
 * Groups a circuit diagram's part name, system number, parent number and type with its list of
 * pictures. The strings and the list stay null until set.
 */
namespace PrisaTia.Entitys.VDS_MXYM_01
{
    public class CircuitDiagram
    {
        private string _partName;
        private string _eaSysNum;
        private string _parentNum;
        private string _cirDiagramType;
        /// <summary>
        /// Elements are CircuitDiagramMessage rather than ImgList, even though both carry the same
        /// file fields.
        /// </summary>
        private System.Collections.Generic.List<CircuitDiagramMessage> _picMessages;

        public string partName
        {
            get { return _partName; }
            set { _partName = value; }
        }

        public string eaSysNum
        {
            get { return _eaSysNum; }
            set { _eaSysNum = value; }
        }

        /// <summary>
        /// parentNum is a plain string; nothing here links it to another CircuitDiagram.
        /// </summary>
        public string parentNum
        {
            get { return _parentNum; }
            set { _parentNum = value; }
        }

        public string cirDiagramType
        {
            get { return _cirDiagramType; }
            set { _cirDiagramType = value; }
        }

        public System.Collections.Generic.List<CircuitDiagramMessage> picMessages
        {
            get { return _picMessages; }
            set { _picMessages = value; }
        }
    }
}
