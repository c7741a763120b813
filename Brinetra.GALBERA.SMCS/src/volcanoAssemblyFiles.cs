/*
 * XML-serialisable wrapper for an array of volcanoFile entries, each written as a repeated
 * volcanoFile element directly under the root. The parameterless constructor lets the serializer
 * create it, and the array is stored as given rather than copied.
 */
using System;
using System.Xml.Serialization;

namespace Brinetra.GALBERA.SMCS
{
    [Serializable]
    public class volcanoAssemblyFiles
    {
        volcanoFile[] _VolcanoFile;

        public volcanoAssemblyFiles()
        {
        }

        public volcanoAssemblyFiles(volcanoFile[] VolcanoFile)
        {
            _VolcanoFile = VolcanoFile;
        }

        [System.Xml.Serialization.XmlElementAttribute("volcanoFile")]
        public volcanoFile[] VolcanoFile
        {
            get
            {
                return this._VolcanoFile;
            }
            set
            {
                this._VolcanoFile = value;
            }
        }
    }
}
