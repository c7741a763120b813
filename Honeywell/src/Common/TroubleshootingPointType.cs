namespace Honeywell.Common
{

	/// <summary>
	/// This structure will map the various troubleshooting point types in a FAULT CONDITION
	/// </summary>
	public enum TroubleshootingPointType
	{
		/// <summary>
		/// No member is 0, so a default value matches neither type.
		/// </summary>
		CorrectiveAction = 1,
		InteractiveTest = 2
	}


}
