/*
 * Two modes, Summary and Action, with implicit values zero and one.
 */
namespace Honeywell.Common
{

	public enum ListDisplayMode
	{
		Summary,
		Action
	}

}
