namespace Honeywell.Common
{
	/// <summary>
	/// This structure will map the usage types for a variable 
	/// </summary>
	public enum VariableUsageType
	{
		/// <summary>
		/// Explicit numbers run from 1 to 15 with no gaps; add new usages at the end so existing
		/// numbers stay put.
		/// </summary>
		Symptom = 1,
		InhibitIndicator = 2,
		Parametric = 3,
		ConditionIndicator = 4,
		PredictiveIndicator = 5,
		HealthIndicator = 6,
		DataStructure = 7,
		CapabilityIndicator = 8,
		RegimeIndicator = 9,
		Constant = 10,
		Matrix = 11,
		MatrixCell = 12,
		UsageIndicator = 13,
		DataCollection = 14,
		DataStructureDefinition = 15
	}

}
