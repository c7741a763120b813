namespace Immo.Vehicle
{
	/// <summary>
	/// BP12 with EMS_13000692: uses the BP1x flow of BP11 unchanged, as MG708, MG709 and MG7L do.
	/// </summary>
	internal class BP12X1 : BP11
	{
	}
}
