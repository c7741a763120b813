namespace Brinetra.GALBERA.SMCS
{
	using C5;

	/// <summary>
	///	Calculates the "strength" of a rule. This is used by:
	///   1) <see cref="CriteriaEvaluator">CriteriaEvaluator</see>
	///   2) <see cref="SubsequentSequenceFinder">SubsequentSequenceFinder</see>
		
	///	Which both select a sequence based on the strengths of all the rules
	///	in the sequence.
	/// </summary>
	public class RuleStrengthVisitor : IRuleVisitor
	{
		#region Attributes.

		private HashSet<string> _keywords;
		private int _strength;

		#endregion

		#region Properties.
		
		//The number of uniquely named features in the rule.
		public int FeatureCount
		{
			get
			{
				return _keywords.Count;
			}
		}

		/// <summary>
		/// Operator weights are added to the count of distinct feature names; a repeated keyword
		/// counts once.
		/// </summary>
		public int Strength 
		{
			get 
			{
				return FeatureCount + _strength;
			}
		}

		#endregion

		#region Constructor.

		public RuleStrengthVisitor()
		{
			_keywords = new HashSet<string>();
			_strength = 0;
		}
		#endregion		

		#region IRuleVisitor Members.
		
		//These numbers are arbitrary, and don't have any special meaning.
		public void Visit(NOTRule rule)
		{
			_strength += 3;
		}

		public void Visit(ANDRule rule)
		{
			_strength += 2;
		}

		public void Visit(ORRule rule)
		{
			_strength += 1;
		}

		public void Visit(FeatureRule rule)
		{
			// The HashSet drops duplicates, so each keyword adds one to FeatureCount however often
			// it appears.
			_keywords.Add( rule.Keyword );
		}

		public void Visit(BOOLRule rule)
		{
		}

		public void Visit(NULLRule rule)
		{
		}
		#endregion		
	}
}
