/*
 * Holds where and how one coding feature key is read and written in an ECU: a rule, a verify flag,
 * read and write service values, a block number and a byte span. All values are set once by the
 * constructor and exposed only through read-only properties.
 */
using System;

namespace Brinetra.GALBERA.SMCS {
	/// <summary>
	/// Summary description for CodingFeatureKey.
	/// </summary>
	public class CodingFeatureKey {
		private Rule _rule;
		private bool _verifyItem;
		private UInt64 _readProtocolService;
		private UInt64 _writeProtocolService;
		private byte[] _blockNo;
		private UInt64 _noBytes;
		private UInt64 _startByte;
		private UInt64 _endByte;

		#region Properties.

		public UInt64 ReadProtocolService {
			get {
				return _readProtocolService;
			}
		}

		public UInt64 WriteProtocolService {
			get {
				return _writeProtocolService;
			}
		}

		public Rule LogicRule {
			get {
				return _rule;
			}
		}

		public bool VerifyItem {
			get {
				return _verifyItem;
			}
		}

		public byte[] BlockNo {
			get {
				return _blockNo;
			}
		}

		/// <summary>
		/// Joins the block number bytes big-endian: one byte gives its own value, and two bytes
		/// give the first shifted left by eight plus the second, so {0x01, 0x2A} gives 0x012A =
		/// 298; any other length, including empty, yields 0.
		/// </summary>
		public UInt64 BlockNoFlat {
			get {
				UInt64 flat = 0;
				if (_blockNo.Length == 1) {
					flat = _blockNo[0];
				}
				else if (_blockNo.Length == 2) {
					flat = (UInt64) ((_blockNo[0] << 8) + _blockNo[1]);
				}
				return flat;
			}
		}

		public UInt64 NoBytes {
			get {
				return _noBytes;
			}
		}
		
		public UInt64 StartByte {
			get { 
				return _startByte;
			}
		}

		public UInt64 EndByte {
			get {
				return _endByte;
			}
		}

		#endregion

		#region Constructor.

		public CodingFeatureKey(Rule rule, bool verifyItem, UInt64 readProtocolService, UInt64 writeProtocolService, byte[] blockNo, UInt64 noBytes, UInt64 startByte, UInt64 endByte) {
			_rule = rule;
			_verifyItem = verifyItem;
			_readProtocolService = readProtocolService;
			_writeProtocolService = writeProtocolService;
			
			// The array is kept by reference, so later changes by the caller show through BlockNo
			// and BlockNoFlat.
			_blockNo = blockNo;
			_noBytes =  noBytes;
			_startByte = startByte;
			_endByte = endByte;
		}
		#endregion
	}
}
