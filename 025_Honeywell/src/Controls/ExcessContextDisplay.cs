namespace VDS.Ctrls
{
	/// <summary>
	/// There are various options for how the text is displayed when
	/// we exceed the height of a cell.  These modes are available
	/// through this enumeration.
	/// </summary>
	public enum ExcessContextDisplay
	{
		/// <summary>
		/// Multiline is 0 and is the default when no mode is set.
		/// </summary>
		Multiline,
		Tooltip,
		/// <summary>Neither: the excess text is cut off.</summary>
		None
	} //  enumeration ExcessContextDisplay 
} // end namespace Honeywell.Controls
