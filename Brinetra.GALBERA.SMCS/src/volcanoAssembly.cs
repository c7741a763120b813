using System;
using System.Xml.Serialization;

namespace Brinetra.GALBERA.SMCS
{
    /// <summary>
    /// One network configuration: its number, when it was added, and its volcano files.
    /// </summary>
    [Serializable]
    public class volcanoAssembly
    {
        private string _volcanoAssemblyNumber;
        private string _dateAdded;
        private volcanoAssemblyFiles[] _VolcanoAssemblyFiles;

        public volcanoAssembly()
        {
        }

        public volcanoAssembly(string VolcanoAssemblyNumber)
        {
            _volcanoAssemblyNumber = VolcanoAssemblyNumber;
        }

        [XmlAttribute("volcanoAssemblyNumber")]
        public string VolcanoAssemblyNumber
        {
            get { return _volcanoAssemblyNumber; }
            set { _volcanoAssemblyNumber = value; }
        }

        [XmlAttribute("dateAdded")]
        public string DateAdded
        {
            get { return _dateAdded; }
            set { _dateAdded = value; }
        }

        [XmlElement("volcanoAssemblyFiles")]
        public volcanoAssemblyFiles[] VolcanoAssemblyFiles
        {
            get { return _VolcanoAssemblyFiles; }
            set { _VolcanoAssemblyFiles = value; }
        }
    }
}
