/*
 * Holds a PDU object's type, short name and numeric id; type and name are set only by the
 * constructors, while Id stays writable.
 */
using System;
using TELDAREL.Devices.PDU.Configuration;
namespace TELDAREL.Devices.PDU.DataTypes {
    public class PduObject {
        private T_PDU_OBJT _type;
        public T_PDU_OBJT Type {
            get { return _type; }
        }

        public string ShortName {
            get { return _shortName; }
        }
        public uint Id {
            get { return _id; }
            set { _id = value; }
        }
        private string _shortName = string.Empty;
        /// <summary>
        /// Kept when no id is passed, since the name-only constructor assigns this same value.
        /// </summary>
        private uint _id = 0xFFFFFFFE;

        public PduObject(T_PDU_OBJT type,string shortName,uint id) {
            _type = type;
            _shortName = shortName;
            _id = id;
        }
        public PduObject(T_PDU_OBJT type, string shortName) {
            _type = type;
            _shortName = shortName;
            _id = 0xFFFFFFFe;
        }
        /// <summary>
        /// Short name keeps its initializer value, the empty string.
        /// </summary>
        public PduObject(T_PDU_OBJT type, uint id) {
            _type = type;
            _id = id;
        }
    }
}
