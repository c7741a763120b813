/*
 * Defines the object model that XmlSerializer maps to and from XML. The assemblies class is the
 * root, holding a flat list of assembly elements. Each assembly carries its identifying and
 * validity values as XML attributes and its files as repeated child elements. Release status has
 * one rule: once SuperceededBy holds a value, any status assigned through the property becomes
 * superceeded. That makes the order of assignment matter: setting the status before SuperceededBy
 * keeps the given value.
 */
using System;

namespace Brinetra.GALBERA.SMCS {
    public class assembly {

        private assemblyFiles[] _AssemblyFiles;
        private string _assemblyNumber;
        private string _effectiveFrom;
        private string _effectiveTo;
        private string _superceededBy;
        private string _vinFrom;
        private string _vinTo;
        private string _emmisionsHomologationNumber;
        private string _emcHomologationNumber;
        private st_releaseStatusType _releaseStatus;
        private string _volcanoAssemblyNumber;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while reading
        /// XML.
        /// </summary>
        public assembly() { }

        public assembly(String AssemblyNumber) { _assemblyNumber = AssemblyNumber; }

        /// <summary>
        /// Assigns the status field directly rather than through the property. SuperceededBy is
        /// always null during construction, so the outcome matches the property rule.
        /// </summary>
        public assembly(String AssemblyNumber, String EffectiveFrom, String EffectiveTo, st_releaseStatusType ReleaseStatus) {
            _assemblyNumber = AssemblyNumber;
            _effectiveFrom = EffectiveFrom;
            _effectiveTo = EffectiveTo;
            _releaseStatus = ReleaseStatus;
        }

        public assembly(String AssemblyNumber, st_releaseStatusType ReleaseStatus, String VolcanoAssemblyNumber) {
            _assemblyNumber = AssemblyNumber;
            _releaseStatus = ReleaseStatus;
            _volcanoAssemblyNumber = VolcanoAssemblyNumber;
        }

        /// <summary>
        /// With no wrapping element, each entry is written as its own assemblyFiles child directly
        /// under assembly.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("assemblyFiles")]
        public assemblyFiles[] AssemblyFiles {
            get {
                return this._AssemblyFiles;
            }
            set {
                this._AssemblyFiles = value;
            }
        }

        /// <summary>
        /// A null string attribute is left out of the output instead of being written empty.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("assemblyNumber")]
        public string AssemblyNumber {
            get {
                return this._assemblyNumber;
            }
            set {
                this._assemblyNumber = value;
            }
        }

        /// <summary>
        /// Kept as unparsed strings; no format or range is checked here or against EffectiveTo.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("effectiveFrom")]
        public string EffectiveFrom {
            get {
                return this._effectiveFrom;
            }
            set {
                this._effectiveFrom = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute("effectiveTo")]
        public string EffectiveTo {
            get {
                return this._effectiveTo;
            }
            set {
                this._effectiveTo = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute("superceededBy")]
        public string SuperceededBy {
            get {
                return this._superceededBy;
            }
            set {
                this._superceededBy = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute("vinFrom")]
        public string VinFrom {
            get {
                return this._vinFrom;
            }
            set {
                this._vinFrom = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute("vinTo")]
        public string VinTo {
            get {
                return this._vinTo;
            }
            set {
                this._vinTo = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute("emmisionsHomologationNumber")]
        public string EmmisionsHomologationNumber {
            get {
                return this._emmisionsHomologationNumber;
            }
            set {
                this._emmisionsHomologationNumber = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute("emcHomologationNumber")]
        public string EmcHomologationNumber {
            get {
                return this._emcHomologationNumber;
            }
            set {
                this._emcHomologationNumber = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute("releaseStatus")]
        public st_releaseStatusType ReleaseStatus {
            get {
                return this._releaseStatus;
            }
            set {
                // For example, with SuperceededBy set to a value, assigning released stores
                // superceeded. Clearing SuperceededBy afterwards does not restore the earlier
                // status.
                if (this.SuperceededBy == null) {
                    this._releaseStatus = value;
                } else {
                    this._releaseStatus = st_releaseStatusType.superceeded;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("volcanoAssemblyNumber")]
        public string VolcanoAssemblyNumber {
            get {
                return this._volcanoAssemblyNumber;
            }
            set {
                this._volcanoAssemblyNumber = value;
            }
        }

        #region Assembly Types Enumaration
        /// <summary>
        /// XmlSerializer writes these by member name, so the attribute text is, for example,
        /// pre_released, and any other text fails to read.
        /// </summary>
        public enum st_releaseStatusType {
            development,
            pre_released,
            released,
            superceeded,
            closed
        }
        #endregion

    }

    [Serializable()]
    public class assemblies {

        private assembly[] _Assembly;

        public assemblies() {
        }

        /// <summary>
        /// Each array item becomes a separate assembly element under the root, with no extra
        /// container element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("assembly")]
        public assembly[] Assembly {
            get {
                return this._Assembly;
            }
            set {
                this._Assembly = value;
            }
        }
    }
}
