using C5;

namespace Brinetra.GALBERA.SMCS {
  /// <summary>
  /// One block of an ECU's coding data: the service and block number that read and write it, its
  /// size, and the composite fields laid out in it.
  /// </summary>
  public class DataBlock {
    private ulong _protocolService;
    private byte[] _blockNo;
    private ulong _noOfBytes;
    private bool _readFirst;
    private string _readFirstMask;
    private ICollection<CompositeField> _compositeFields;

    public ulong ProtocolService { get { return _protocolService; } }
    public byte[] BlockNo { get { return _blockNo; } }
    public ulong NoOfBytes { get { return _noOfBytes; } }
    public bool ReadFirst { get { return _readFirst; } }
    public string ReadFirstMask { get { return _readFirstMask; } }

    public ICollection<CompositeField> CompositeFields
    {
      get { return new GuardedCollection<CompositeField>(_compositeFields); }
    }

    /// <summary>
    /// The block number as one number, high byte first, as CodingVIN.BlockNoFlat reads it.
    /// </summary>
    public ulong BlockNoFlat
    {
      get
      {
        ulong blockNo = 0;
        if(_blockNo.Length == 1) {
          blockNo = _blockNo[0];
        } else if(_blockNo.Length == 2) {
          blockNo = (ulong) ((_blockNo[0] << 8) + _blockNo[1]);
        }
        return blockNo;
      }
    }

    public DataBlock(ulong protocolService, byte[] blockNo, ulong noOfBytes, bool readFirst, string readFirstMask) {
      _protocolService = protocolService;
      _blockNo = blockNo;
      _noOfBytes = noOfBytes;
      _readFirst = readFirst;
      _readFirstMask = readFirstMask;
      _compositeFields = new HashSet<CompositeField>();
    }

    public void Add(CompositeField field) {
      _compositeFields.Add(field);
    }
  }
}
