/*
 * Another variant that takes all its behaviour from IP21MCE, adding nothing.
 */
namespace Immo.Vehicle
{
	internal class IP2X_TT : IP21MCE
	{
		public IP2X_TT()
		{
		}
	}
}
