using System;
using System.Xml.Serialization;

namespace Brinetra.GALBERA.SMCS
{
    /// <summary>
    /// Root of the volcano (network configuration) file: one entry per volcano assembly.
    /// </summary>
    [Serializable]
    public class volcanoAssemblies
    {
        private volcanoAssembly[] _VolcanoAssembly;

        [XmlElement("volcanoAssembly")]
        public volcanoAssembly[] VolcanoAssembly
        {
            get { return _VolcanoAssembly; }
            set { _VolcanoAssembly = value; }
        }
    }
}
