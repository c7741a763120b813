using System;
using System.Xml.Serialization;

namespace Brinetra.GALBERA.SMCS
{
    /// <summary>
    /// The files of one assembly, written as a flat run of file elements.
    /// </summary>
    [Serializable]
    public class assemblyFiles
    {
        private file[] _File;

        [XmlElement("file")]
        public file[] File
        {
            get { return _File; }
            set { _File = value; }
        }
    }
}
