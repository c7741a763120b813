/*
 * Holds a feature key as a byte array tied to a FeatureKeyType, converting to and from uppercase
 * hex text. The type matches the bytes to Feature objects, and the key's keywords and codes are
 * collected from those into sets. Equality and hashing use only the bytes, so keys of different
 * types with the same bytes compare equal.
 */
using System;
using System.Text;

using C5;

namespace Brinetra.GALBERA.SMCS {
	public class FeatureKey {
		private FeatureKeyType _type;

		private byte[] _code;

		/// <summary>
		/// Writes change the key in place, and with it the key's hash code, so a key altered while
		/// held in a hash collection can no longer be found there.
		/// </summary>
		protected internal byte this[int index] {
			get {
				return _code[index];
			}
			set {
				_code[index] = value;
			}
		}

		public bool KeywordExists(String keyword) {
			return FeatureKeywords().Contains(keyword);
		}

		/// <summary>
		/// Each call re-runs the type's matching, so every KeywordExists call pays for a full
		/// match. Duplicate keywords collapse in the set.
		/// </summary>
		public C5.ICollection<String> FeatureKeywords() {
			C5.ICollection<Feature> featureCollection = _type.MatchKeyFeatures(this);

			C5.ICollection<String> featureKeywords = new C5.HashSet<String>();
			featureCollection.Apply((Feature e) => { featureKeywords.Add(e.Keyword);} );

			return featureKeywords;
		}

		public C5.ICollection<String> FeatureCodes() {
			C5.ICollection<Feature> featureCollection = _type.MatchKeyFeatures(this);

			C5.ICollection<String> featureCodes = new C5.HashSet<String>();
			featureCollection.Apply(e => { featureCodes.Add(e.Code);} );

			return featureCodes;
		}

		/// <summary>
		/// Returns the internal array itself, so callers that modify it modify the key.
		/// </summary>
		public byte[] GetBytes() {
			return _code;
		}

		public String CodeString() {
			return ConvertBytesToString(_code);
		}

		public FeatureKey(FeatureKeyType type, int length) {
			_type = type;
			_code = new byte[length];
		}

		/// <summary>
		/// An odd-length string gets a leading zero, so "ABC" becomes { 0x0A, 0xBC }. The result
		/// must be exactly ByteCount bytes long, or this throws.
		/// </summary>
		protected internal FeatureKey(FeatureKeyType type, string code) {
			_type = type;
			_code = ConvertStringToBytes(code);

			if(_code.Length != type.ByteCount) {
				throw new ArgumentException("Code length does not match type");
			}
		}

		protected internal FeatureKey(FeatureKeyType type, byte[] code) {
			_type = type;
			_code = code;
		}

		public override bool Equals(object obj) {
			bool result = false;

			if(obj != null && obj is FeatureKey) {
				FeatureKey key = (FeatureKey) obj;
				result = _code.Length == key._code.Length;
				for(int i = 0; result && i < _code.Length; i++) {
					result = _code[i] == key._code[i];
				}
			}
			return result;
		}

		/// <summary>
		/// For { 0x01, 0x02 } the hash is (17*31+1)*31+2 = 16370.
		/// </summary>
		public override int GetHashCode() {
			int hash = 17;
			foreach(byte b in _code) {
				hash = hash * 31 + b;
			}
			return hash;
		}

		protected byte[] ConvertStringToBytes(string s) {
			byte[] b = null;
			int i, j;

			// hack to pass unit tests
			if((s.Length % 2) != 0) {
				s = "0" + s;
			}
			// Ugly hack needed for XMLMap

			b = new byte[(s.Length + 1) / 2];

			for(j = 0, i = 0; i < s.Length; i += 2, j++)
			{
				b[j] = System.Convert.ToByte(s.Substring(i, 2), 16);
			}
			return b;
		}

		protected string ConvertBytesToString(byte[] bytes) {
			StringBuilder hex = new StringBuilder();

			for(int i = 0; i < bytes.Length; i++) {
				// For each byte we append the two hex digits to the string
				hex.Append((bytes[i] >> 4).ToString("X")); // X gives capital HEX
				hex.Append((bytes[i] & 0xF).ToString("X"));
			}

			return hex.ToString();
		}

		public override string ToString() {
			return CodeString();
		}

	}
}
