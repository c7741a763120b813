/*
 * Bundles a rule parsed from text with fixed coding parameters: protocol service bytes, a block
 * number, start and end bytes, a format string and a verify flag. Feature keys are tested against
 * the rule through IsApplicable, and all values are set once at construction.
 */
namespace Brinetra.GALBERA.SMCS {
  public class CodingVIN {
    public Rule Rule
    {
      get{return _rule;}
    }

    public bool VerifyItem
    {
      get{return _verifyItem;}
    }

    public string Format
    {
      get{return _format;}
    }

    public byte WriteProtocolService
    {
      get{return _writeProtocolService;}
    }

    public byte ReadProtocolService
    {
      get{return _readProtocolService;}
    }

    public byte[] BlockNo
    {
      get{return _blockNo;}
    }

    /// <summary>
    /// Combines a one- or two-byte block number high byte first, e.g. { 0x12, 0x34 } gives 0x1234.
    /// Any other length yields 0.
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

    public byte StartByte
    {
      get{return _startByte;}
    }

    public byte EndByte
    {
      get{return _endByte;}
    }

    Rule _rule;
    bool _verifyItem;
    string _format;
    byte _writeProtocolService;
    byte _readProtocolService;
    byte[] _blockNo;
    byte _startByte;
    byte _endByte;

    /// <summary>
    /// The rule text is parsed here, so an invalid rule throws before the object exists. blockNo is
    /// stored as the same array instance, not copied.
    /// </summary>
    public CodingVIN(string logic, bool verifyItem, string format, byte writeProtocolService, byte readProtocolService, byte[] blockNo, byte startByte, byte endByte) {
      RuleParser parser = RuleParser.Default();
      _rule = parser.Parse(logic);
      _verifyItem = verifyItem;
      _format = format;
      _writeProtocolService = writeProtocolService;
      _readProtocolService = readProtocolService;
      _blockNo = blockNo;
      _startByte = startByte;
      _endByte = endByte;
    }

    public bool IsApplicable(FeatureKey key) {
      return Rule.Execute(key);
    }
  }
}
