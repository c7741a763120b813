/*
 * Plain mutable data holders with no logic beyond get/set. SnapShot and EcuIdInfo each bundle
 * groups, and every group wraps one Collection of ParameterID. A6Item carries a file name, a
 * version and a Strings list of Key entries, each with en, cn and th text objects. OBDItem carries
 * the same file and version pair, a list of PIDItem records and a flat list of strobj text
 * entries. Nothing here validates, parses or links the objects; whoever fills them decides their
 * content and order.
 */
using System;
using System.Windows.Forms;




namespace SYMELOR.Application.Definition
{
    /// <summary>
    /// Bundles the regular, global and local parameter groups. Its three group references start
    /// null and are only set by callers, so code reading a group's collection must check or assign
    /// the group first.
    /// </summary>
    public class SnapShot
    {
        /// <summary>
        /// The backing fields have no initializer, unlike the collections inside each group, which
        /// exist as soon as a group is constructed.
        /// </summary>
        private RegularGroup _RegularGroupobj;
        private GlobalGroup _GlobalGroupobj;
        private LocalGroup _LocalGroupobj;

        public RegularGroup RegularGroupobj
        {
            get { return _RegularGroupobj; }
            set { _RegularGroupobj = value; }
        }

        public GlobalGroup GlobalGroupobj
        {
            get { return _GlobalGroupobj; }
            set { _GlobalGroupobj = value; }
        }

        public LocalGroup LocalGroupobj
        {
            get { return _LocalGroupobj; }
            set { _LocalGroupobj = value; }
        }
    }

    /// <summary>
    /// Each group class holds a single public, reassignable collection. Collection&lt;T&gt; keeps
    /// insertion order and accepts duplicates and null entries, so uniqueness is not enforced here.
    /// </summary>
    public class RegularGroup
    {
        public System.Collections.ObjectModel.Collection<ParameterID> ParaNameRegularGroupDictionary = new System.Collections.ObjectModel.Collection<ParameterID>();
    }

    public class GlobalGroup
    {
        public System.Collections.ObjectModel.Collection<ParameterID> ParaNameGlobalGroupDictionary = new System.Collections.ObjectModel.Collection<ParameterID>();
    }

    public class LocalGroup
    {
        public System.Collections.ObjectModel.Collection<ParameterID> ParaNameLocalGroupDictionary = new System.Collections.ObjectModel.Collection<ParameterID>();
    }

    /// <summary>
    /// Same pattern as SnapShot, with two groups. BasicInfoobj and DetailInfoobj are null until
    /// assigned.
    /// </summary>
    public class EcuIdInfo
    {
        /// <summary>
        /// Left null on construction; only the property setters fill these.
        /// </summary>
        private BasicInfo _BasicInfoobj;
        private DetailInfo _DetailInfoobj;

        public BasicInfo BasicInfoobj
        {
            get { return _BasicInfoobj; }
            set { _BasicInfoobj = value; }
        }

        public DetailInfo DetailInfoobj
        {
            get { return _DetailInfoobj; }
            set { _DetailInfoobj = value; }
        }
    }

    public class BasicInfo
    {
        public System.Collections.ObjectModel.Collection<ParameterID> ParaNameBasicInfoDictionary = new System.Collections.ObjectModel.Collection<ParameterID>();
    }

    public class DetailInfo
    {
        public System.Collections.ObjectModel.Collection<ParameterID> ParaNameDetailInfoDictionary = new System.Collections.ObjectModel.Collection<ParameterID>();
    }

    /// <summary>
    /// FileName and Version default to String.Empty rather than null, so they can be compared or
    /// concatenated without a null check until someone sets null.
    /// </summary>
    public class A6Item
    {
        private string _FileName = String.Empty;
        private string _Version = String.Empty;

        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        /// <summary>
        /// Created with the item, so a new A6Item always has an empty but usable key list.
        /// </summary>
        public Strings str = new Strings();
    }

    public class Strings
    {
        /// <summary>
        /// Keys are stored by position, not looked up by Description. Two keys with the same
        /// Description can coexist, and finding one means scanning the list.
        /// </summary>
        public System.Collections.ObjectModel.Collection<Key> KeyDictionary = new System.Collections.ObjectModel.Collection<Key>();
    }

    /// <summary>
    /// One text entry. The three text objects are created eagerly, so enobj.en, cnobj.cn and
    /// thobj.th read as empty strings on a fresh Key.
    /// </summary>
    public class Key
    {
        /// <summary>
        /// Unlike the other string fields in this namespace, this one has no initializer and starts
        /// as null.
        /// </summary>
        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        /// Public fields, so a caller can replace any of them with null, and later reads through
        /// them would then throw.
        /// </summary>
        public EN enobj = new EN();
        public CN cnobj = new CN();
        public TH thobj = new TH();
    }

    public class EN
    {
        private string _en = string.Empty;

        public string en
        {
            get { return _en; }
            set { _en = value; }
        }
    }

    public class CN
    {
        private string _cn = string.Empty;

        public string cn
        {
            get { return _cn; }
            set { _cn = value; }
        }
    }

    public class TH
    {
        private string _th = string.Empty;

        public string th
        {
            get { return _th; }
            set { _th = value; }
        }
    }

    /// <summary>
    /// Uses public fields instead of properties. Both strings start empty and both lists start
    /// empty.
    /// </summary>
    public class OBDItem
    {
        public string FileName = string.Empty;
        public string Version = string.Empty;
        /// <summary>
        /// Records keep insertion order. Duplicate ParaID or PID values are not rejected.
        /// </summary>
        public System.Collections.ObjectModel.Collection<PIDItem> PIDItems = new System.Collections.ObjectModel.Collection<PIDItem>();
        /// <summary>
        /// Holds the same four text fields as Key, but flattened into one strobj per entry rather
        /// than split across separate objects.
        /// </summary>
        public System.Collections.ObjectModel.Collection<strobj> ResourceString = new System.Collections.ObjectModel.Collection<strobj>();
    }

    /// <summary>
    /// Every field, including the ones whose names suggest numbers or flags, such as Scaling,
    /// Offset, BitMask and LittleEndian, is stored as text. No conversion or range check happens in
    /// this class.
    /// </summary>
    public class PIDItem
    {
        /// <summary>
        /// Each field defaults to an empty string, so an unset value reads as "" rather than null.
        /// </summary>
        private string _ParaID = string.Empty;
        private string _ServiceID = string.Empty;
        private string _PID = string.Empty;
        private string _DataLength = string.Empty;
        private string _PIDNameEng = string.Empty;
        private string _PIDName_Kw = string.Empty;
        private string _Unit_Eng = string.Empty;
        private string _Unit_Kw = string.Empty;
        private string _Scaling = string.Empty;
        private string _Offset = string.Empty;
        private string _DecimalNumber = string.Empty;
        private string _BitMask = string.Empty;
        private string _LittleEndian = string.Empty;
        private string _ByteStartPosition = string.Empty;
        private string _ByteLength = string.Empty;
        private string _ConvertType = string.Empty;

        public string ParaID
        {
            get { return _ParaID; }
            set { _ParaID = value; }
        }

        public string ServiceID
        {
            get { return _ServiceID; }
            set { _ServiceID = value; }
        }

        public string PID
        {
            get { return _PID; }
            set { _PID = value; }
        }

        public string DataLength
        {
            get { return _DataLength; }
            set { _DataLength = value; }
        }

        public string PIDNameEng
        {
            get { return _PIDNameEng; }
            set { _PIDNameEng = value; }
        }

        public string PIDName_Kw
        {
            get { return _PIDName_Kw; }
            set { _PIDName_Kw = value; }
        }

        public string Unit_Eng
        {
            get { return _Unit_Eng; }
            set { _Unit_Eng = value; }
        }

        public string Unit_Kw
        {
            get { return _Unit_Kw; }
            set { _Unit_Kw = value; }
        }

        public string Scaling
        {
            get { return _Scaling; }
            set { _Scaling = value; }
        }

        public string Offset
        {
            get { return _Offset; }
            set { _Offset = value; }
        }

        public string DecimalNumber
        {
            get { return _DecimalNumber; }
            set { _DecimalNumber = value; }
        }

        public string BitMask
        {
            get { return _BitMask; }
            set { _BitMask = value; }
        }

        public string LittleEndian
        {
            get { return _LittleEndian; }
            set { _LittleEndian = value; }
        }

        public string ByteStartPosition
        {
            get { return _ByteStartPosition; }
            set { _ByteStartPosition = value; }
        }

        public string ByteLength
        {
            get { return _ByteLength; }
            set { _ByteLength = value; }
        }

        public string ConvertType
        {
            get { return _ConvertType; }
            set { _ConvertType = value; }
        }
    }

    /// <summary>
    /// Flat text entry. Every field starts empty, including Description, which differs from
    /// Key.Description, which starts null.
    /// </summary>
    public class strobj
    {
        private string _Description = string.Empty;
        private string _en = string.Empty;
        private string _cn = string.Empty;
        private string _th = string.Empty;

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public string en
        {
            get { return _en; }
            set { _en = value; }
        }

        public string cn
        {
            get { return _cn; }
            set { _cn = value; }
        }

        public string th
        {
            get { return _th; }
            set { _th = value; }
        }
    }
}
