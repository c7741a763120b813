/*
 * Models an ECU with its parsed rule and its sets of coding files, VINs and data blocks, and fills
 * it from an XML file through a visitor-based importer. ECDImporter.Import passes itself to an
 * ECDParser. Each Visit call attaches the new object to the one last visited at the level above,
 * building the chain ECU, DataBlock, CompositeField, DataField, Option. Rules parsed from logic
 * strings are run against a FeatureKey to decide whether the ECU is codeable, which coding file
 * applies and which options apply. Masks are created from strings or integers in the narrowest
 * fitting width, and FeatureGroupId compares by its id string.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.IO;

using C5;

using com.calitha.goldparser;

using Brinetra.GALBERA.SMCS;


namespace Brinetra.GALBERA.SMCS
{
    #region Implementacion de ECU

    public class ECU
    {
        private string _name;
        /// <summary>
        /// Parsed once in the constructor from the logic string and run by IsCodeable.
        /// </summary>
        private Rule _rule;
        private int _codingOrder;
        private int _codeGroup;
        private string _codeGroupName;
        private byte[] _ecuAddress;
        private byte[] _testerAddress;
        private string _protocol;
        private string _physicalLink;
        private CodingFeatureKey _codingFeatureKey;
        /// <summary>
        /// These three collections are C5 HashSets, so adding an item equal to one already held
        /// leaves the set unchanged.
        /// </summary>
        private ICollection<CodingFile> _codingFiles;
        private ICollection<CodingVIN> _codingVINs;
        private ICollection<DataBlock> _dataBlocks;

        public Rule TheRule
        {
            get { return _rule; }
        }

        public string Name
        {
            get { return _name; }
        }

        public int CodingOrder
        {
            get { return _codingOrder; }
            set { _codingOrder = value; }
        }

        public int CodeGroup
        {
            get { return _codeGroup; }
            set { _codeGroup = value; }
        }

        public string CodeGroupName
        {
            get { return _codeGroupName; }
            set { _codeGroupName = value; }
        }

        public byte[] ECUAddress
        {
            get { return _ecuAddress; }
            set { _ecuAddress = value; }
        }

        public byte[] TesterAddress
        {
            get { return _testerAddress; }
            set { _testerAddress = value; }
        }

        public string Protocol
        {
            get { return _protocol; }
            set { _protocol = value; }
        }

        public string PhysicalLink
        {
            get { return _physicalLink; }
            set { _physicalLink = value; }
        }

        public CodingFeatureKey CodeFeatureKey
        {
            get { return _codingFeatureKey; }
            set { _codingFeatureKey = value; }
        }

        public ICollection<CodingFile> CodingFiles
        {
            // Returns a read-only C5 wrapper over the live set, so callers see later additions but
            // must go through the Add overloads to change it.
            get { return new GuardedCollection<CodingFile>(_codingFiles); }
        }

        public ICollection<CodingVIN> CodingVINs
        {
            get { return new GuardedCollection<CodingVIN>(_codingVINs); }
        }

        public ICollection<DataBlock> DataBlocks
        {
            get { return new GuardedCollection<DataBlock>(_dataBlocks); }
        }

        /// <summary>
        /// The logic string is parsed before any field is set, so a parse failure thrown by the
        /// rule parser leaves no ECU built.
        /// </summary>
        public ECU(string name, int codeOrder, int codeGroup, string codeGroupName, string logic)
        {
            RuleParser parser = RuleParser.Default();
            _rule = parser.Parse(logic);
            _codingOrder = codeOrder;
            _codeGroup = codeGroup;
            _codeGroupName = codeGroupName;
            _name = name;
            _codingFiles = new HashSet<CodingFile>();
            _codingVINs = new HashSet<CodingVIN>();
            _dataBlocks = new HashSet<DataBlock>();
        }

        public void Add(CodingFile codingFile)
        {
            _codingFiles.Add(codingFile);
        }

        /// <summary>
        /// Unlike the other Add overloads, this one replaces any earlier key rather than collecting
        /// it.
        /// </summary>
        public void Add(CodingFeatureKey codingFeatureKey)
        {
            _codingFeatureKey = codingFeatureKey;
        }

        public void Add(CodingVIN codingVIN)
        {
            _codingVINs.Add(codingVIN);
        }

        public void Add(DataBlock block)
        {
            _dataBlocks.Add(block);
        }

        public bool IsCodeable(FeatureKey featureKey)
        {
            return _rule.Execute(featureKey);
        }

        /// <summary>
        /// Returns the first file in set iteration order whose IsApplicable accepts the key. When
        /// several files match, which one is returned is not fixed by the order of the Add calls.
        /// </summary>
        public CodingFile CodingFileForKey(FeatureKey featureKey)
        {
            CodingFile file;

            bool find = _codingFiles.Find(delegate(CodingFile fileForutest) { return fileForutest.IsApplicable(featureKey); }, out file);
            // No applicable file is an error here rather than a null result.
            if (!find) throw new ArgumentException("Cant find ECD file to load");
            return file;

        }

        /// <summary>
        /// Builds the block list by repeated selection: each pass adds the block with the smallest
        /// BlockNoFlat among those not yet added. For blocks numbered 3, 0 and 7 the result is 0, 3,
        /// 7. It makes one pass per block.
        /// </summary>
        public ArrayList<DataBlock> OrderCodingBlocks()
        {
            ulong order = 0L;
            // Because of the theBlock == null test below, the first unplaced block in each pass is
            // taken whatever its number, so blocks numbered 65535 or more are still placed.
            ulong minOrder= 65535L;
            DataBlock theBlock = null;

            ArrayList<DataBlock> OrderedBlocks = new ArrayList<DataBlock>();
            // One pass per block guarantees each block is placed exactly once.
            // OrderedBlocks.Contains is a linear scan, so the cost grows with the cube of the
            // block count.
            for (int i = 0; i < _dataBlocks.Count; i++)
            {
                minOrder = 65535L;
                theBlock = null;
                foreach (DataBlock block in _dataBlocks)
                {
                    // Blocks already added are skipped, so equal numbers are each taken once.
                    if (OrderedBlocks.Contains(block))
                        continue;
                    // The strict comparison keeps the first block met among equal numbers. With
                    // two blocks numbered 5, the one the set yields first comes first in the
                    // result.
                    if (theBlock == null || block.BlockNoFlat < minOrder)
                    {
                        theBlock = block;
                        minOrder = theBlock.BlockNoFlat;
                    }
                }

                OrderedBlocks.Add(theBlock);

                // The next pass only considers blocks not yet added.
                order = minOrder;
            }

            return OrderedBlocks;
        }
    }

    #endregion

    #region Implementacion de ECDImporter

    /// <summary>
    /// Holds the file stream open from construction until Dispose, so Import has to run before
    /// Dispose.
    /// </summary>
    public class ECDImporter : IECDVisitor, System.IDisposable
    {
        private ECDParser _parser;
        private FileStream _fileStream;
        private bool _disposed = false;

        /// <summary>
        /// Each field holds the most recent object of its level. A Visit for a child attaches to
        /// it, so the parser must visit a parent before its children. For example, a DataField
        /// visited before any CompositeField meets a null _compositeField and throws
        /// NullReferenceException.
        /// </summary>
        private ECU _ecu;
        private DataBlock _dataBlock;
        private CompositeField _compositeField;
        private DataField _dataField;
        private Option _option;

        public ECDImporter(string ecdFilePath, string schemaPath)
        {
            // The empty handler discards the schema's own validation messages while it is read.
            XmlSchema schema = XmlSchema.Read(new XmlTextReader(schemaPath), delegate(Object e, ValidationEventArgs b) { });
            // FileMode.Open throws when the ECD file does not exist, so a missing file fails
            // construction rather than import.
            _fileStream = File.Open(ecdFilePath, FileMode.Open);
            _parser = new ECDParser(_fileStream, schema);
        }

        public void Import(ECU ecu)
        {
            // Import needs the target ECU set first, because the first Visit(DataBlock) adds to
            // it.
            _ecu = ecu;
            _parser.Parse(this);
        }

        public void Visit(DataBlock dataBlock)
        {
            _dataBlock = dataBlock;
            _ecu.Add(_dataBlock);
        }

        public void Visit(CompositeField compositeField)
        {
            _compositeField = compositeField;
            _dataBlock.Add(_compositeField);
        }

        public void Visit(DataField dataField)
        {
            _dataField = dataField;
            _compositeField.Add(_dataField);
        }

        public void Visit(Option option)
        {
            _option = option;
            _dataField.Add(_option);
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The disposing flag distinguishes a call from Dispose from one made during finalization.
        /// Only in the first case are the parser and stream released, and a second Dispose does
        /// nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _parser.Dispose();
                    _fileStream.Close();
                    _fileStream.Dispose();
                }
            }
            _disposed = true;
        }

        #endregion
    }

    #endregion

    #region Implementacion de Mask

    public abstract class Mask
    {
        #region Shared members

        protected static Range byteRange = new Range(byte.MinValue, byte.MaxValue);
        protected static Range uint16Range = new Range(ushort.MinValue, ushort.MaxValue);
        protected static Range uint32Range = new Range(uint.MinValue, uint.MaxValue);
        protected static Range uint64Range = new Range(ulong.MinValue, ulong.MaxValue);

        /// <summary>
        /// Strings of at most 16 characters are converted to a ulong and stored in the first width
        /// whose range includes the value, tried from byte upward. For example, "1FF" in radix 16
        /// is 511, which is too large for a byte, so it becomes a UInt16Mask. Longer strings go to
        /// BigIntegerMask even when their value would fit, as with a 17-digit binary string.
        /// </summary>
        public static Mask Create(string mask, int radix)
        {
            if (mask.Length <= 16)
            {
                // extract ulong from mask
                ulong value = Convert.ToUInt64(mask, radix);

                if (byteRange.Includes(value))
                    return new ByteMask((byte)value);
                else if (uint16Range.Includes(value))
                    return new UInt16Mask((ushort)value);
                else if (uint32Range.Includes(value))
                    return new UInt32Mask((uint)value);
                else
                    return new UInt64Mask(value);
            }
            else
            {
                // create big integer mask
                return new BigIntegerMask(mask, radix);
            }
        }
        public static Mask Create(byte mask)
        {
            return new ByteMask(mask);
        }
        public static Mask Create(ushort mask)
        {
            return new UInt16Mask(mask);
        }
        public static Mask Create(uint mask)
        {
            return new UInt32Mask(mask);
        }
        public static Mask Create(ulong mask)
        {
            return new UInt64Mask(mask);
        }
        public static Mask Create(BigInteger mask)
        {
            return new BigIntegerMask(mask);
        }

        #endregion

        #region Properties

        public abstract bool IsZero
        {
            get;
        }

        #endregion

        #region Public members

        /// <summary>
        /// Two masks intersect when their And result has at least one bit set. For example, 0x06
        /// and 0x03 share 0x02.
        /// </summary>
        public bool Intersects(Mask mask)
        {
            Mask intersection = Intersection(mask);
            return !intersection.IsZero;
        }

        /// <summary>
        /// Returns true when OR-ing this mask into the argument leaves the argument unchanged, so
        /// every bit of this mask is already set there. For example, 0x05 against 0x07 gives a
        /// union of 0x07 and so true, while 0x09 against 0x07 gives 0x0F and so false.
        /// </summary>
        public bool IsSubset(Mask mask)
        {
            Mask union = Union(mask);
            return union.Equals(mask);
        }

        public Mask Intersection(Mask mask)
        {
            return And(mask);
        }

        public Mask Union(Mask mask)
        {
            return Or(mask);
        }

        #endregion

        #region Abstract methods

        public abstract bool EqualsInteger(ulong value);

        public abstract bool EqualsBigInteger(BigInteger value);

        public abstract Mask And(Mask mask);

        public abstract Mask AndByte(byte mask);

        public abstract Mask AndInt16(ushort mask);

        public abstract Mask AndInt32(uint mask);

        public abstract Mask AndInt64(ulong mask);

        public abstract Mask AndBigInteger(BigInteger mask);

        public abstract Mask Or(Mask mask);

        public abstract Mask OrByte(byte mask);

        public abstract Mask OrInt16(ushort mask);

        public abstract Mask OrInt32(uint mask);

        public abstract Mask OrInt64(ulong mask);

        public abstract Mask OrBigInteger(BigInteger mask);

        public abstract byte[] GetBigEndianBytes();

        public abstract byte[] GetLittleEndianBytes();

        #endregion

    }

    #endregion

    #region Implementacion de Option


    public class Option
    {
        private Rule _rule;
        private Mask _mask;
        private string _comment;
        private bool _defaultOption;

        public Rule Rule { get { return _rule; } }
        public Mask Mask { get { return _mask; } }
        public string Comment { get { return _comment; } }
        public bool IsDefaultOption { get { return _defaultOption; } }

        /// <summary>
        /// Creates a non-default option. The four-argument overload sets the flag explicitly.
        /// </summary>
        public Option(Rule rule, Mask mask, string comment)
        {
            _rule = rule;
            _mask = mask;
            _comment = comment;
            _defaultOption = false;
        }

        public Option(Rule rule, Mask mask, string comment, bool defaultOption)
        {
            _rule = rule;
            _mask = mask;
            _comment = comment;
            _defaultOption = defaultOption;
        }

        /// <summary>
        /// Decides applicability only from the rule. The mask plays no part here.
        /// </summary>
        public bool IsApplicable(FeatureKey featureKey)
        {
            return _rule.Execute(featureKey);
        }
    }

    #endregion

    #region Implementacion de FeatureGroupId

    public class FeatureGroupId
    {
        string _id;

        public string Id
        {
            get { return _id; }
        }

        public FeatureGroupId(string id)
        {
            _id = id;
        }

        /// <summary>
        /// The comparison is case-sensitive, so ids "A" and "a" are different groups. A null id
        /// makes Equals and GetHashCode throw NullReferenceException.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool isEqual = false;

            if (obj != null && obj is FeatureGroupId)
            {
                FeatureGroupId featureId = (FeatureGroupId)obj;
                isEqual = _id.Equals(featureId._id);
            }

            return isEqual;
        }

        /// <summary>
        /// The hash comes from the same string as Equals, so equal ids land in the same hash
        /// bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return _id.GetHashCode();
        }
    }

    #endregion
}
