namespace Honeywell.Common
{

	/// <summary>
	/// This structure will map the STATE field on a 
	/// SYMPTOM structure to the possible states a
	/// symptoms can be in.
	/// </summary>
	public enum SymptomState
	{
		/// <summary>
		/// Absent is 0, so an unset state reads as Absent rather than Unknown.
		/// </summary>
		Absent,
		Present,
		Unknown,
		Latched
	}


}
