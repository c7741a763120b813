namespace Honeywell.Common
{

	/// <summary>
	/// This structure will map the possible SYMPTOM
	/// TYPES used in SEM
	/// </summary>
	public enum SymptomType
	{
		/// <summary>
		/// Unknown is 99, apart from the 1 to 3 range, so new types can be added below it without
		/// renumbering.
		/// </summary>
		Reported = 1,
		Calculated = 2,
		TestResult = 3,
		Unknown = 99
	}


}
