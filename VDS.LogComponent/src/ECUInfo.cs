namespace VDS.LogComponent
{
	/// <summary>
	/// Class that contains ECU Communication channel information
	/// </summary>
	public class ECUInfo
	{
		public string ECUName
		{
			get { return m_ECUName; }
			set { m_ECUName = value; }
		}


		public string FamilyName
		{
			get { return m_FamilyName; }
			set { m_FamilyName = value; }
		}

		private string m_ECUName;
		private string m_FamilyName;
		private uint m_sourceID;
		private uint m_targetID;

		/// <summary>
		/// Source ID
		/// </summary>
		public uint SourceID
		{
			get { return m_sourceID; }
			set { m_sourceID = value; }
		}
		/// <summary>
		/// Target ID
		/// </summary>
		public uint TargetID
		{
			get { return m_targetID; }
			set { m_targetID = value; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="ecuName">name of ECU</param>
		/// <param name="familyName">Family name of ECU</param>
		public ECUInfo(string ecuName, string familyName) 
		{
			ECUName = ecuName;
			FamilyName = familyName;
		}

		/// <summary>
		/// override of "==" operator
		/// </summary>
		/// <param name="a">reference of object a</param>
		/// <param name="b">reference of object b</param>
		/// <returns>true: object a == object b </returns>
		public static bool operator ==(ECUInfo a, ECUInfo b)
		{
			// Both sides are cast to object so the null checks compare references instead of
			// calling this operator again.
			if (((object)a) == null && ((object)b) == null)
			{
				return true;
			}

			if ( ((object)a) == null || ((object)b) == null)
			{
				return false;
			}      

			// Only name and family decide equality, compared case-sensitively; SourceID and
			// TargetID are ignored.
			return (a.ECUName == b.ECUName && a.FamilyName == b.FamilyName);
		}

		public static bool operator !=(ECUInfo a, ECUInfo b)
		{
			return !(a == b);
		}

		public override int GetHashCode()
		{
			int nameHash = m_ECUName == null ? 0 : m_ECUName.GetHashCode();
			int familyHash = m_FamilyName == null ? 0 : m_FamilyName.GetHashCode();
			return unchecked(nameHash * 31 + familyHash);
		}

		public override bool Equals(object obj)
		{
			// A null or non-ECUInfo argument returns false.
			if (obj is ECUInfo && this == (ECUInfo)obj)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public static new bool Equals(object a, object b)
		{
			// The operands are cast to ECUInfo so that == compares name and family.
			if (a == null && b == null)
			{
				return true;
			}

			if (a is ECUInfo && b is ECUInfo && (ECUInfo)a == (ECUInfo)b)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
