/*
 * Vehicle variant that takes all its behaviour from IP21MCE, adding nothing.
 */
namespace Immo.Vehicle
{
	internal class IP2XMY13 : IP21MCE
	{
		public IP2XMY13()
		{
		}
	}
}
