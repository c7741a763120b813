using System;
using System.Collections.Generic;

namespace Brinetra.GALBERA.SMCS
{
    /// <summary>
    /// The layout of a feature key, as an FCF file gives it: its size in bytes, and the feature
    /// groups in fields at byte offsets (Index). A field wider than a byte is read and written
    /// little-endian, the order a field takes when none is given (see Endianness).
    /// </summary>
    public class FeatureKeyType
    {
        private FeatureKeyTypeId _id;
        private int _byteCount;
        private SortedDictionary<int, FeatureKeyField> _fields = new SortedDictionary<int, FeatureKeyField>();

        public int ByteCount
        {
            get { return _byteCount; }
        }

        public FeatureKeyType(FeatureKeyTypeId id, int byteCount)
        {
            _id = id;
            _byteCount = byteCount;
        }

        /// <summary>
        /// Groups at the same index share one field, which refuses a group of another size or with
        /// overlapping bits.
        /// </summary>
        public void AddGroup(FeatureGroup group)
        {
            FeatureKeyField field;
            if (!_fields.TryGetValue(group.Index, out field))
            {
                field = new FeatureKeyField(group.Index, group.Size);
                _fields.Add(group.Index, field);
            }
            field.AddGroup(group);
        }

        public void AddFeatureToGroup(Feature feature, FeatureGroup group)
        {
            group.Add(feature);
        }

        /// <summary>
        /// The features whose bits the key holds, field by field.
        /// </summary>
        public C5.ICollection<Feature> MatchKeyFeatures(FeatureKey key)
        {
            C5.ICollection<Feature> features = new C5.HashSet<Feature>();
            byte[] code = key.GetBytes();
            foreach (FeatureKeyField field in _fields.Values)
            {
                ulong value = 0;
                for (int i = 0; i < (int)field.Size / 8; i++)
                {
                    value |= (ulong)code[field.Index + i] << (8 * i);
                }
                features.AddAll(field.MatchFeatures(Mask.Create(value)));
            }
            return features;
        }

        /// <summary>
        /// Builds the key that holds the given keywords; keywords of no group are ignored.
        /// </summary>
        public FeatureKey CreateFeatureKey(C5.ICollection<string> keywords)
        {
            FeatureKey key = new FeatureKey(this, _byteCount);
            foreach (FeatureKeyField field in _fields.Values)
            {
                byte[] bytes = field.CodeFromKeywords(keywords).GetLittleEndianBytes();
                for (int i = 0; i < (int)field.Size / 8 && i < bytes.Length; i++)
                {
                    key[field.Index + i] = bytes[i];
                }
            }
            return key;
        }
    }
}
