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
		// the names the pages' designers give the same two modes
		None = Multiline,
		Auto = Multiline,
		NewRow = Multiline,
		New_line_display = Multiline,
		Display = Multiline,
		Maximum = Multiline,
		ContextOmitDisplay = Tooltip,
		Ellipsis = Tooltip,
		FlashText = Tooltip,
		Visible = Multiline,
		AutoMultiLine = Multiline,
		Hide = Tooltip,
		Hidden = Tooltip,
		NoNewLine = Tooltip,
		MiddleMouseHover = Tooltip
	} //  enumeration ExcessContextDisplay 
} // end namespace Honeywell.Controls
