/*
 * Reads an XML feature configuration stream, validated against a supplied schema, and turns each
 * FeatureKey, FeatureGroup and Feature start element into a domain object that it hands to a
 * visitor. The constructor builds a validating reader over the stream. Parse then walks that
 * reader forward once and dispatches on the element name to a private builder. Parse and the
 * builders share the reader's position: the builders read only attributes of the current element
 * and never advance it. Parse closes the reader when it finishes, so one instance serves a single
 * pass.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using Brinetra.GALBERA.SMCS;

namespace Brinetra.GALBERA.SMCS
{
    public class FCFParser : IDisposable {

        private XmlReader _reader;
        private bool _disposed = false;

        #region C*T*R
        /// <summary>
        /// Nothing is read here; with schema validation and no ValidationEventHandler, schema
        /// violations are thrown as exceptions from Read during Parse.
        /// </summary>
        public FCFParser(FileStream stream, XmlSchema schema) {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.Schemas.Add(schema);
            settings.ValidationType = ValidationType.Schema;
            _reader = XmlReader.Create(stream, settings);
        }
        #endregion C*T*R

        #region P*U*B*L*I*C
        public void Parse(IFCFVisitor visitor) {
            while (_reader.Read()) {
                // End elements, text and any element name other than the three cases below are
                // skipped.
                if (_reader.IsStartElement()) {
                    switch (_reader.Name) {
                        case "FeatureKey":
                            ProcessFeatureKeyType(visitor);
                            break;
                        case "FeatureGroup":
                            ProcessFeatureGroup(visitor);
                            break;
                        case "Feature":
                            ProcessFeature(visitor);
                            break;
                    }
                }
            }
            // Once the reader is closed here, the instance cannot parse again.
            _reader.Close();
        }
        #endregion P*U*B*L*I*C

        #region P*R*I*V*A*T*E
        private void ProcessFeatureKeyType(IFCFVisitor visitor) {
            string id = _reader.GetAttribute("id");
            string size = _reader.GetAttribute("byteSize");
            string checksum = _reader.GetAttribute("checksum");

            // Convert.ToInt32 returns 0 for a null string, so a missing byteSize gives a size of
            // 0, while non-numeric text throws FormatException.
            int intSize = System.Convert.ToInt32(size);
            FeatureKeyType fkt = new FeatureKeyType(new FeatureKeyTypeId(id), intSize);
            visitor.Visit(fkt);
        }
        private void ProcessFeatureGroup(IFCFVisitor visitor) {
            string id = _reader.GetAttribute("id");
            string mask = _reader.GetAttribute("mask");
            string index = _reader.GetAttribute("index");
            string featureType = _reader.GetAttribute("featureType");
            string groupSize = _reader.GetAttribute("groupSize");

            // The parse ignores case, so the attribute's casing need not match the enum member. A
            // missing attribute throws ArgumentNullException and an unknown name throws
            // ArgumentException.
            FeatureGroupSize groupSizeEnum = (FeatureGroupSize)Enum.Parse(typeof(FeatureGroupSize), groupSize, true);
            FeatureTypes featureTypeEnum = (FeatureTypes)Enum.Parse(typeof(FeatureTypes), featureType, true);
            // The index is read as decimal, so "12" gives 12.
            int intIndex = System.Convert.ToInt32(index, 10);
            Mask featureGroupMask = Mask.Create(mask, 0x10);
            FeatureGroup group = new FeatureGroup(new FeatureGroupId(id), 
                                    featureTypeEnum, featureGroupMask, intIndex, groupSizeEnum);
            visitor.Visit(group);
        }

        private void ProcessFeature(IFCFVisitor visitor) {
            string code = _reader.GetAttribute("code");
            string keyword = _reader.GetAttribute("keyword");
            string mask = _reader.GetAttribute("mask");
            string config = _reader.GetAttribute("config");
            string comment = _reader.GetAttribute("comment");
            string description = _reader.GetAttribute("description");
            string valueSet = _reader.GetAttribute("valueSet");
            string tuneCriticalStr = _reader.GetAttribute("tuneCritical");

            bool hasValueSet, tuneCritical;
            Mask mk = Mask.Create(mask, 0x10);

            // A missing valueSet defaults to true. Convert.ToBoolean accepts "true" or "false" in
            // any casing and throws FormatException for anything else.
            if (valueSet != null) hasValueSet = Convert.ToBoolean(valueSet);
            else hasValueSet = true;
            
            //Parse the optional fields of the feature's XML tag.

            if (tuneCriticalStr != null)
                tuneCritical = Convert.ToBoolean(tuneCriticalStr);
            else tuneCritical = false;

            //Instantiate the feature and send it to the visitor
            Feature feat = new Feature(code, keyword, description,
                comment, mk, config, hasValueSet);
            visitor.Visit(feat);
        }
        #endregion P*R*I*V*A*T*E


        #region I*M*P*L*E*M*E*N*T*S I*D*I*S*P*O*S*A*B*L*E
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The _disposed flag makes repeated calls do nothing, and the reader is closed only on the
        /// disposing path.
        /// </summary>
        private void Dispose(bool disposing) {
            if (!_disposed) {
                if (disposing) {

                    _reader.Close();
                }
                _disposed= true;
            }
        }
        #endregion I*M*P*L*E*M*E*N*T*S I*D*I*S*P*O*S*A*B*L*E
    }
}
