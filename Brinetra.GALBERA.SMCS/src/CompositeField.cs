/*
 * Groups data fields under one byte range that is fixed at construction. Fields are added one at a
 * time into a set, and callers read them back only through a read-only wrapper.
 */
using System;
using C5;

namespace Brinetra.GALBERA.SMCS {
    public class CompositeField {
        private Range _dataRange;
        private ICollection<DataField> _dataFields;

        public ICollection<DataField> DataFields {
            get {
                // Wraps the live set instead of copying it, so fields added later also appear
                // through an existing view.
                return new GuardedCollection<DataField>(this._dataFields);
            }
        }

        public ulong StartByte {
            get { return this._dataRange.Start; }
        }

        public ulong EndByte {
            get { return this._dataRange.End; }
        }

        public CompositeField(Range range) {
            this._dataRange = range;
            this._dataFields = new HashSet<DataField>();
        }

        public CompositeField(ulong start, ulong end) {
            this._dataRange = new Range(start, end);
            this._dataFields = new HashSet<DataField>();
        }

        public void Add(DataField field) {
            // A field equal to one already held is not stored twice.
            this._dataFields.Add(field);
        }

    }
}
