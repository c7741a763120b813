namespace Immo.Vehicle
{
	/// <summary>
	/// The IP21/IP2X immobiliser flow, which the IP2X models share: that of IP2XM2X1, as Reprogramming's
	/// IP2XM2 units take IP21MCE's procedures.
	/// </summary>
	internal class IP21MCE : IP2XM2X1
	{
	}
}
