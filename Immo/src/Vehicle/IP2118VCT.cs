namespace Immo.Vehicle
{
	/// <summary>
	/// BP12 with an IP21 engine unit (every EMS but EMS_13000692): uses IP21MCE's sync routines unchanged.
	/// </summary>
	internal class IP2118VCT : IP21MCE
	{
	}
}
